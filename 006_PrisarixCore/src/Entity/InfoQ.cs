/*
 * Models one record of information type Q as a set of fixed numbered slots, each mapped to its own
 * column: 100 texts, 20 each of decimals, integers, flags, dates, times and category ids, and one
 * period. Each slot getter passes its backing field through GetValue, and each slot setter passes
 * the incoming value through ValueForSet before SetField stores it; both calls take the slot's own
 * number and this instance. Derived members such as TextShortN, CategoryNItems and CategoryNOrder
 * are recomputed on every read, so the text setters and ChangeItemSourceBinding raise notices that
 * make bound views read them again. Setting Date1 also updates Period1 and Base.Date.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Cate;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;

namespace Prisarix.Core.Entity;

// どこにも属さない情報
public class InfoQ : InfoBase, InfoInterface, ISystemProperty
{
    /// <summary>
    /// Backing store for the Check flag. Unlike Check1 to Check20, it is read and written directly,
    /// with no GetValue or ValueForSet step and no slot number.
    /// </summary>
    private bool _check;

    /// <summary>
    /// NotMapped keeps Check out of the column mapping, so its value lives only on this instance in
    /// memory and is not carried by a reload. It is a separate member from the persisted Check1 to
    /// Check20.
    /// </summary>
    [NotMapped]
    public bool Check
    {
        get => _check;
        // SetField stores the value as given, and no dependent property is notified here.
        set => SetField(ref _check, value);
    }

    /// <summary>
    /// Id maps to the id column and is a plain auto-property. It passes through neither GetValue
    /// nor ValueForSet, and this class raises no change notice when it is assigned.
    /// </summary>
    [Column("id")] public int Id { get; set; }

    /// <summary>
    /// Holds the Text1 value as it came back from ValueForSet. Code inside this class that reads
    /// _text1 directly skips the GetValue step that the public getter applies.
    /// </summary>
    private string? _text1;

    /// <summary>
    /// Text1 to Text100 map to columns text1 to text100 and share one shape: a backing field, a
    /// getter through GetValue, a setter through ValueForSet and SetField, then a notice for the
    /// matching TextShortN.
    /// </summary>
    [Column("text1")]
    public string? Text1
    {
        // Each text slot passes 4799 plus its index to GetValue, so Text1 uses 4800 and Text100
        // uses 4899. The getter and setter of one property pass the same number, and no two
        // properties in this class share a number. Keep both rules when adding or moving a slot.
        get => _text1.GetValue(4800, this);
        set
        {
            // ValueForSet runs before SetField, so the stored value is the one ValueForSet
            // returns, not the raw argument. TextShort1 is announced only when SetField returns
            // true. TextShort1 has no setter and is recomputed on read, so this notice is what
            // makes a bound view fetch the new short text.
            if (SetField(ref _text1, value.ValueForSet(4800, this))) OnPropertyChanged(nameof(TextShort1));
        }
    }

    private string? _text2;

    [Column("text2")]
    public string? Text2
    {
        // 4801 = 4799 + 2, and the setter below passes the same number.
        get => _text2.GetValue(4801, this);
        set
        {
            // The notice names TextShort2, the short form derived from this same slot. Pointing it
            // at another index would leave this slot's short text unrefreshed in views.
            if (SetField(ref _text2, value.ValueForSet(4801, this))) OnPropertyChanged(nameof(TextShort2));
        }
    }

    private string? _text3;

    [Column("text3")]
    public string? Text3
    {
        get => _text3.GetValue(4802, this);
        set
        {
            if (SetField(ref _text3, value.ValueForSet(4802, this))) OnPropertyChanged(nameof(TextShort3));
        }
    }

    private string? _text4;

    [Column("text4")]
    public string? Text4
    {
        get => _text4.GetValue(4803, this);
        set
        {
            if (SetField(ref _text4, value.ValueForSet(4803, this))) OnPropertyChanged(nameof(TextShort4));
        }
    }

    private string? _text5;

    [Column("text5")]
    public string? Text5
    {
        get => _text5.GetValue(4804, this);
        set
        {
            if (SetField(ref _text5, value.ValueForSet(4804, this))) OnPropertyChanged(nameof(TextShort5));
        }
    }

    private string? _text6;

    [Column("text6")]
    public string? Text6
    {
        get => _text6.GetValue(4805, this);
        set
        {
            if (SetField(ref _text6, value.ValueForSet(4805, this))) OnPropertyChanged(nameof(TextShort6));
        }
    }

    private string? _text7;

    [Column("text7")]
    public string? Text7
    {
        get => _text7.GetValue(4806, this);
        set
        {
            if (SetField(ref _text7, value.ValueForSet(4806, this))) OnPropertyChanged(nameof(TextShort7));
        }
    }

    private string? _text8;

    [Column("text8")]
    public string? Text8
    {
        get => _text8.GetValue(4807, this);
        set
        {
            if (SetField(ref _text8, value.ValueForSet(4807, this))) OnPropertyChanged(nameof(TextShort8));
        }
    }

    private string? _text9;

    [Column("text9")]
    public string? Text9
    {
        get => _text9.GetValue(4808, this);
        set
        {
            if (SetField(ref _text9, value.ValueForSet(4808, this))) OnPropertyChanged(nameof(TextShort9));
        }
    }

    private string? _text10;

    [Column("text10")]
    public string? Text10
    {
        // Text10 follows the same rule: 4799 + 10 = 4809.
        get => _text10.GetValue(4809, this);
        set
        {
            if (SetField(ref _text10, value.ValueForSet(4809, this))) OnPropertyChanged(nameof(TextShort10));
        }
    }

    private string? _text11;

    [Column("text11")]
    public string? Text11
    {
        get => _text11.GetValue(4810, this);
        set
        {
            if (SetField(ref _text11, value.ValueForSet(4810, this))) OnPropertyChanged(nameof(TextShort11));
        }
    }

    private string? _text12;

    [Column("text12")]
    public string? Text12
    {
        get => _text12.GetValue(4811, this);
        set
        {
            if (SetField(ref _text12, value.ValueForSet(4811, this))) OnPropertyChanged(nameof(TextShort12));
        }
    }

    private string? _text13;

    [Column("text13")]
    public string? Text13
    {
        get => _text13.GetValue(4812, this);
        set
        {
            if (SetField(ref _text13, value.ValueForSet(4812, this))) OnPropertyChanged(nameof(TextShort13));
        }
    }

    private string? _text14;

    [Column("text14")]
    public string? Text14
    {
        get => _text14.GetValue(4813, this);
        set
        {
            if (SetField(ref _text14, value.ValueForSet(4813, this))) OnPropertyChanged(nameof(TextShort14));
        }
    }

    private string? _text15;

    [Column("text15")]
    public string? Text15
    {
        get => _text15.GetValue(4814, this);
        set
        {
            if (SetField(ref _text15, value.ValueForSet(4814, this))) OnPropertyChanged(nameof(TextShort15));
        }
    }

    private string? _text16;

    [Column("text16")]
    public string? Text16
    {
        get => _text16.GetValue(4815, this);
        set
        {
            if (SetField(ref _text16, value.ValueForSet(4815, this))) OnPropertyChanged(nameof(TextShort16));
        }
    }

    private string? _text17;

    [Column("text17")]
    public string? Text17
    {
        get => _text17.GetValue(4816, this);
        set
        {
            if (SetField(ref _text17, value.ValueForSet(4816, this))) OnPropertyChanged(nameof(TextShort17));
        }
    }

    private string? _text18;

    [Column("text18")]
    public string? Text18
    {
        get => _text18.GetValue(4817, this);
        set
        {
            if (SetField(ref _text18, value.ValueForSet(4817, this))) OnPropertyChanged(nameof(TextShort18));
        }
    }

    private string? _text19;

    [Column("text19")]
    public string? Text19
    {
        get => _text19.GetValue(4818, this);
        set
        {
            if (SetField(ref _text19, value.ValueForSet(4818, this))) OnPropertyChanged(nameof(TextShort19));
        }
    }

    private string? _text20;

    [Column("text20")]
    public string? Text20
    {
        get => _text20.GetValue(4819, this);
        set
        {
            if (SetField(ref _text20, value.ValueForSet(4819, this))) OnPropertyChanged(nameof(TextShort20));
        }
    }

    private string? _text21;

    [Column("text21")]
    public string? Text21
    {
        get => _text21.GetValue(4820, this);
        set
        {
            if (SetField(ref _text21, value.ValueForSet(4820, this))) OnPropertyChanged(nameof(TextShort21));
        }
    }

    private string? _text22;

    [Column("text22")]
    public string? Text22
    {
        get => _text22.GetValue(4821, this);
        set
        {
            if (SetField(ref _text22, value.ValueForSet(4821, this))) OnPropertyChanged(nameof(TextShort22));
        }
    }

    private string? _text23;

    [Column("text23")]
    public string? Text23
    {
        get => _text23.GetValue(4822, this);
        set
        {
            if (SetField(ref _text23, value.ValueForSet(4822, this))) OnPropertyChanged(nameof(TextShort23));
        }
    }

    private string? _text24;

    [Column("text24")]
    public string? Text24
    {
        get => _text24.GetValue(4823, this);
        set
        {
            if (SetField(ref _text24, value.ValueForSet(4823, this))) OnPropertyChanged(nameof(TextShort24));
        }
    }

    private string? _text25;

    [Column("text25")]
    public string? Text25
    {
        // Text25 reads with 4824, which is 4799 + 25.
        get => _text25.GetValue(4824, this);
        set
        {
            if (SetField(ref _text25, value.ValueForSet(4824, this))) OnPropertyChanged(nameof(TextShort25));
        }
    }

    private string? _text26;

    [Column("text26")]
    public string? Text26
    {
        get => _text26.GetValue(4825, this);
        set
        {
            if (SetField(ref _text26, value.ValueForSet(4825, this))) OnPropertyChanged(nameof(TextShort26));
        }
    }

    private string? _text27;

    [Column("text27")]
    public string? Text27
    {
        get => _text27.GetValue(4826, this);
        set
        {
            if (SetField(ref _text27, value.ValueForSet(4826, this))) OnPropertyChanged(nameof(TextShort27));
        }
    }

    private string? _text28;

    [Column("text28")]
    public string? Text28
    {
        get => _text28.GetValue(4827, this);
        set
        {
            if (SetField(ref _text28, value.ValueForSet(4827, this))) OnPropertyChanged(nameof(TextShort28));
        }
    }

    private string? _text29;

    [Column("text29")]
    public string? Text29
    {
        get => _text29.GetValue(4828, this);
        set
        {
            if (SetField(ref _text29, value.ValueForSet(4828, this))) OnPropertyChanged(nameof(TextShort29));
        }
    }

    private string? _text30;

    [Column("text30")]
    public string? Text30
    {
        get => _text30.GetValue(4829, this);
        set
        {
            if (SetField(ref _text30, value.ValueForSet(4829, this))) OnPropertyChanged(nameof(TextShort30));
        }
    }

    private string? _text31;

    [Column("text31")]
    public string? Text31
    {
        get => _text31.GetValue(4830, this);
        set
        {
            if (SetField(ref _text31, value.ValueForSet(4830, this))) OnPropertyChanged(nameof(TextShort31));
        }
    }

    private string? _text32;

    [Column("text32")]
    public string? Text32
    {
        get => _text32.GetValue(4831, this);
        set
        {
            if (SetField(ref _text32, value.ValueForSet(4831, this))) OnPropertyChanged(nameof(TextShort32));
        }
    }

    private string? _text33;

    [Column("text33")]
    public string? Text33
    {
        get => _text33.GetValue(4832, this);
        set
        {
            if (SetField(ref _text33, value.ValueForSet(4832, this))) OnPropertyChanged(nameof(TextShort33));
        }
    }

    private string? _text34;

    [Column("text34")]
    public string? Text34
    {
        get => _text34.GetValue(4833, this);
        set
        {
            if (SetField(ref _text34, value.ValueForSet(4833, this))) OnPropertyChanged(nameof(TextShort34));
        }
    }

    private string? _text35;

    [Column("text35")]
    public string? Text35
    {
        get => _text35.GetValue(4834, this);
        set
        {
            if (SetField(ref _text35, value.ValueForSet(4834, this))) OnPropertyChanged(nameof(TextShort35));
        }
    }

    private string? _text36;

    [Column("text36")]
    public string? Text36
    {
        get => _text36.GetValue(4835, this);
        set
        {
            if (SetField(ref _text36, value.ValueForSet(4835, this))) OnPropertyChanged(nameof(TextShort36));
        }
    }

    private string? _text37;

    [Column("text37")]
    public string? Text37
    {
        // Text37 reads with 4836, which is 4799 + 37, and its setter pairs the same number.
        get => _text37.GetValue(4836, this);
        set
        {
            if (SetField(ref _text37, value.ValueForSet(4836, this))) OnPropertyChanged(nameof(TextShort37));
        }
    }

    private string? _text38;

    [Column("text38")]
    public string? Text38
    {
        get => _text38.GetValue(4837, this);
        set
        {
            if (SetField(ref _text38, value.ValueForSet(4837, this))) OnPropertyChanged(nameof(TextShort38));
        }
    }

    private string? _text39;

    [Column("text39")]
    public string? Text39
    {
        get => _text39.GetValue(4838, this);
        set
        {
            if (SetField(ref _text39, value.ValueForSet(4838, this))) OnPropertyChanged(nameof(TextShort39));
        }
    }

    private string? _text40;

    [Column("text40")]
    public string? Text40
    {
        get => _text40.GetValue(4839, this);
        set
        {
            if (SetField(ref _text40, value.ValueForSet(4839, this))) OnPropertyChanged(nameof(TextShort40));
        }
    }

    private string? _text41;

    [Column("text41")]
    public string? Text41
    {
        get => _text41.GetValue(4840, this);
        set
        {
            if (SetField(ref _text41, value.ValueForSet(4840, this))) OnPropertyChanged(nameof(TextShort41));
        }
    }

    private string? _text42;

    [Column("text42")]
    public string? Text42
    {
        get => _text42.GetValue(4841, this);
        set
        {
            if (SetField(ref _text42, value.ValueForSet(4841, this))) OnPropertyChanged(nameof(TextShort42));
        }
    }

    private string? _text43;

    [Column("text43")]
    public string? Text43
    {
        get => _text43.GetValue(4842, this);
        set
        {
            if (SetField(ref _text43, value.ValueForSet(4842, this))) OnPropertyChanged(nameof(TextShort43));
        }
    }

    private string? _text44;

    [Column("text44")]
    public string? Text44
    {
        get => _text44.GetValue(4843, this);
        set
        {
            if (SetField(ref _text44, value.ValueForSet(4843, this))) OnPropertyChanged(nameof(TextShort44));
        }
    }

    private string? _text45;

    [Column("text45")]
    public string? Text45
    {
        get => _text45.GetValue(4844, this);
        set
        {
            if (SetField(ref _text45, value.ValueForSet(4844, this))) OnPropertyChanged(nameof(TextShort45));
        }
    }

    private string? _text46;

    [Column("text46")]
    public string? Text46
    {
        get => _text46.GetValue(4845, this);
        set
        {
            if (SetField(ref _text46, value.ValueForSet(4845, this))) OnPropertyChanged(nameof(TextShort46));
        }
    }

    private string? _text47;

    [Column("text47")]
    public string? Text47
    {
        get => _text47.GetValue(4846, this);
        set
        {
            if (SetField(ref _text47, value.ValueForSet(4846, this))) OnPropertyChanged(nameof(TextShort47));
        }
    }

    private string? _text48;

    [Column("text48")]
    public string? Text48
    {
        get => _text48.GetValue(4847, this);
        set
        {
            if (SetField(ref _text48, value.ValueForSet(4847, this))) OnPropertyChanged(nameof(TextShort48));
        }
    }

    private string? _text49;

    [Column("text49")]
    public string? Text49
    {
        get => _text49.GetValue(4848, this);
        set
        {
            if (SetField(ref _text49, value.ValueForSet(4848, this))) OnPropertyChanged(nameof(TextShort49));
        }
    }

    private string? _text50;

    [Column("text50")]
    public string? Text50
    {
        // Text50 sits at the midpoint of the text range and reads with 4849.
        get => _text50.GetValue(4849, this);
        set
        {
            if (SetField(ref _text50, value.ValueForSet(4849, this))) OnPropertyChanged(nameof(TextShort50));
        }
    }

    private string? _text51;

    [Column("text51")]
    public string? Text51
    {
        get => _text51.GetValue(4850, this);
        set
        {
            if (SetField(ref _text51, value.ValueForSet(4850, this))) OnPropertyChanged(nameof(TextShort51));
        }
    }

    private string? _text52;

    [Column("text52")]
    public string? Text52
    {
        get => _text52.GetValue(4851, this);
        set
        {
            if (SetField(ref _text52, value.ValueForSet(4851, this))) OnPropertyChanged(nameof(TextShort52));
        }
    }

    private string? _text53;

    [Column("text53")]
    public string? Text53
    {
        get => _text53.GetValue(4852, this);
        set
        {
            if (SetField(ref _text53, value.ValueForSet(4852, this))) OnPropertyChanged(nameof(TextShort53));
        }
    }

    private string? _text54;

    [Column("text54")]
    public string? Text54
    {
        get => _text54.GetValue(4853, this);
        set
        {
            if (SetField(ref _text54, value.ValueForSet(4853, this))) OnPropertyChanged(nameof(TextShort54));
        }
    }

    private string? _text55;

    [Column("text55")]
    public string? Text55
    {
        get => _text55.GetValue(4854, this);
        set
        {
            if (SetField(ref _text55, value.ValueForSet(4854, this))) OnPropertyChanged(nameof(TextShort55));
        }
    }

    private string? _text56;

    [Column("text56")]
    public string? Text56
    {
        get => _text56.GetValue(4855, this);
        set
        {
            if (SetField(ref _text56, value.ValueForSet(4855, this))) OnPropertyChanged(nameof(TextShort56));
        }
    }

    private string? _text57;

    [Column("text57")]
    public string? Text57
    {
        get => _text57.GetValue(4856, this);
        set
        {
            if (SetField(ref _text57, value.ValueForSet(4856, this))) OnPropertyChanged(nameof(TextShort57));
        }
    }

    private string? _text58;

    [Column("text58")]
    public string? Text58
    {
        get => _text58.GetValue(4857, this);
        set
        {
            if (SetField(ref _text58, value.ValueForSet(4857, this))) OnPropertyChanged(nameof(TextShort58));
        }
    }

    private string? _text59;

    [Column("text59")]
    public string? Text59
    {
        get => _text59.GetValue(4858, this);
        set
        {
            if (SetField(ref _text59, value.ValueForSet(4858, this))) OnPropertyChanged(nameof(TextShort59));
        }
    }

    private string? _text60;

    [Column("text60")]
    public string? Text60
    {
        get => _text60.GetValue(4859, this);
        set
        {
            if (SetField(ref _text60, value.ValueForSet(4859, this))) OnPropertyChanged(nameof(TextShort60));
        }
    }

    private string? _text61;

    [Column("text61")]
    public string? Text61
    {
        get => _text61.GetValue(4860, this);
        set
        {
            if (SetField(ref _text61, value.ValueForSet(4860, this))) OnPropertyChanged(nameof(TextShort61));
        }
    }

    private string? _text62;

    [Column("text62")]
    public string? Text62
    {
        get => _text62.GetValue(4861, this);
        set
        {
            if (SetField(ref _text62, value.ValueForSet(4861, this))) OnPropertyChanged(nameof(TextShort62));
        }
    }

    private string? _text63;

    [Column("text63")]
    public string? Text63
    {
        get => _text63.GetValue(4862, this);
        set
        {
            if (SetField(ref _text63, value.ValueForSet(4862, this))) OnPropertyChanged(nameof(TextShort63));
        }
    }

    private string? _text64;

    [Column("text64")]
    public string? Text64
    {
        get => _text64.GetValue(4863, this);
        set
        {
            if (SetField(ref _text64, value.ValueForSet(4863, this))) OnPropertyChanged(nameof(TextShort64));
        }
    }

    private string? _text65;

    [Column("text65")]
    public string? Text65
    {
        get => _text65.GetValue(4864, this);
        set
        {
            if (SetField(ref _text65, value.ValueForSet(4864, this))) OnPropertyChanged(nameof(TextShort65));
        }
    }

    private string? _text66;

    [Column("text66")]
    public string? Text66
    {
        get => _text66.GetValue(4865, this);
        set
        {
            if (SetField(ref _text66, value.ValueForSet(4865, this))) OnPropertyChanged(nameof(TextShort66));
        }
    }

    private string? _text67;

    [Column("text67")]
    public string? Text67
    {
        get => _text67.GetValue(4866, this);
        set
        {
            if (SetField(ref _text67, value.ValueForSet(4866, this))) OnPropertyChanged(nameof(TextShort67));
        }
    }

    private string? _text68;

    [Column("text68")]
    public string? Text68
    {
        get => _text68.GetValue(4867, this);
        set
        {
            if (SetField(ref _text68, value.ValueForSet(4867, this))) OnPropertyChanged(nameof(TextShort68));
        }
    }

    private string? _text69;

    [Column("text69")]
    public string? Text69
    {
        get => _text69.GetValue(4868, this);
        set
        {
            if (SetField(ref _text69, value.ValueForSet(4868, this))) OnPropertyChanged(nameof(TextShort69));
        }
    }

    private string? _text70;

    [Column("text70")]
    public string? Text70
    {
        get => _text70.GetValue(4869, this);
        set
        {
            if (SetField(ref _text70, value.ValueForSet(4869, this))) OnPropertyChanged(nameof(TextShort70));
        }
    }

    private string? _text71;

    [Column("text71")]
    public string? Text71
    {
        get => _text71.GetValue(4870, this);
        set
        {
            if (SetField(ref _text71, value.ValueForSet(4870, this))) OnPropertyChanged(nameof(TextShort71));
        }
    }

    private string? _text72;

    [Column("text72")]
    public string? Text72
    {
        get => _text72.GetValue(4871, this);
        set
        {
            if (SetField(ref _text72, value.ValueForSet(4871, this))) OnPropertyChanged(nameof(TextShort72));
        }
    }

    private string? _text73;

    [Column("text73")]
    public string? Text73
    {
        get => _text73.GetValue(4872, this);
        set
        {
            if (SetField(ref _text73, value.ValueForSet(4872, this))) OnPropertyChanged(nameof(TextShort73));
        }
    }

    private string? _text74;

    [Column("text74")]
    public string? Text74
    {
        get => _text74.GetValue(4873, this);
        set
        {
            if (SetField(ref _text74, value.ValueForSet(4873, this))) OnPropertyChanged(nameof(TextShort74));
        }
    }

    private string? _text75;

    [Column("text75")]
    public string? Text75
    {
        // Text75 reads with 4874, which is 4799 + 75.
        get => _text75.GetValue(4874, this);
        set
        {
            if (SetField(ref _text75, value.ValueForSet(4874, this))) OnPropertyChanged(nameof(TextShort75));
        }
    }

    private string? _text76;

    [Column("text76")]
    public string? Text76
    {
        get => _text76.GetValue(4875, this);
        set
        {
            if (SetField(ref _text76, value.ValueForSet(4875, this))) OnPropertyChanged(nameof(TextShort76));
        }
    }

    private string? _text77;

    [Column("text77")]
    public string? Text77
    {
        get => _text77.GetValue(4876, this);
        set
        {
            if (SetField(ref _text77, value.ValueForSet(4876, this))) OnPropertyChanged(nameof(TextShort77));
        }
    }

    private string? _text78;

    [Column("text78")]
    public string? Text78
    {
        get => _text78.GetValue(4877, this);
        set
        {
            if (SetField(ref _text78, value.ValueForSet(4877, this))) OnPropertyChanged(nameof(TextShort78));
        }
    }

    private string? _text79;

    [Column("text79")]
    public string? Text79
    {
        get => _text79.GetValue(4878, this);
        set
        {
            if (SetField(ref _text79, value.ValueForSet(4878, this))) OnPropertyChanged(nameof(TextShort79));
        }
    }

    private string? _text80;

    [Column("text80")]
    public string? Text80
    {
        get => _text80.GetValue(4879, this);
        set
        {
            if (SetField(ref _text80, value.ValueForSet(4879, this))) OnPropertyChanged(nameof(TextShort80));
        }
    }

    private string? _text81;

    [Column("text81")]
    public string? Text81
    {
        get => _text81.GetValue(4880, this);
        set
        {
            if (SetField(ref _text81, value.ValueForSet(4880, this))) OnPropertyChanged(nameof(TextShort81));
        }
    }

    private string? _text82;

    [Column("text82")]
    public string? Text82
    {
        get => _text82.GetValue(4881, this);
        set
        {
            if (SetField(ref _text82, value.ValueForSet(4881, this))) OnPropertyChanged(nameof(TextShort82));
        }
    }

    private string? _text83;

    [Column("text83")]
    public string? Text83
    {
        get => _text83.GetValue(4882, this);
        set
        {
            if (SetField(ref _text83, value.ValueForSet(4882, this))) OnPropertyChanged(nameof(TextShort83));
        }
    }

    private string? _text84;

    [Column("text84")]
    public string? Text84
    {
        get => _text84.GetValue(4883, this);
        set
        {
            if (SetField(ref _text84, value.ValueForSet(4883, this))) OnPropertyChanged(nameof(TextShort84));
        }
    }

    private string? _text85;

    [Column("text85")]
    public string? Text85
    {
        get => _text85.GetValue(4884, this);
        set
        {
            if (SetField(ref _text85, value.ValueForSet(4884, this))) OnPropertyChanged(nameof(TextShort85));
        }
    }

    private string? _text86;

    [Column("text86")]
    public string? Text86
    {
        get => _text86.GetValue(4885, this);
        set
        {
            if (SetField(ref _text86, value.ValueForSet(4885, this))) OnPropertyChanged(nameof(TextShort86));
        }
    }

    private string? _text87;

    [Column("text87")]
    public string? Text87
    {
        get => _text87.GetValue(4886, this);
        set
        {
            if (SetField(ref _text87, value.ValueForSet(4886, this))) OnPropertyChanged(nameof(TextShort87));
        }
    }

    private string? _text88;

    [Column("text88")]
    public string? Text88
    {
        // Text88 reads with 4887, which is 4799 + 88.
        get => _text88.GetValue(4887, this);
        set
        {
            if (SetField(ref _text88, value.ValueForSet(4887, this))) OnPropertyChanged(nameof(TextShort88));
        }
    }

    private string? _text89;

    [Column("text89")]
    public string? Text89
    {
        get => _text89.GetValue(4888, this);
        set
        {
            if (SetField(ref _text89, value.ValueForSet(4888, this))) OnPropertyChanged(nameof(TextShort89));
        }
    }

    private string? _text90;

    [Column("text90")]
    public string? Text90
    {
        get => _text90.GetValue(4889, this);
        set
        {
            if (SetField(ref _text90, value.ValueForSet(4889, this))) OnPropertyChanged(nameof(TextShort90));
        }
    }

    private string? _text91;

    [Column("text91")]
    public string? Text91
    {
        get => _text91.GetValue(4890, this);
        set
        {
            if (SetField(ref _text91, value.ValueForSet(4890, this))) OnPropertyChanged(nameof(TextShort91));
        }
    }

    private string? _text92;

    [Column("text92")]
    public string? Text92
    {
        get => _text92.GetValue(4891, this);
        set
        {
            if (SetField(ref _text92, value.ValueForSet(4891, this))) OnPropertyChanged(nameof(TextShort92));
        }
    }

    private string? _text93;

    [Column("text93")]
    public string? Text93
    {
        get => _text93.GetValue(4892, this);
        set
        {
            if (SetField(ref _text93, value.ValueForSet(4892, this))) OnPropertyChanged(nameof(TextShort93));
        }
    }

    private string? _text94;

    [Column("text94")]
    public string? Text94
    {
        get => _text94.GetValue(4893, this);
        set
        {
            if (SetField(ref _text94, value.ValueForSet(4893, this))) OnPropertyChanged(nameof(TextShort94));
        }
    }

    private string? _text95;

    [Column("text95")]
    public string? Text95
    {
        get => _text95.GetValue(4894, this);
        set
        {
            if (SetField(ref _text95, value.ValueForSet(4894, this))) OnPropertyChanged(nameof(TextShort95));
        }
    }

    private string? _text96;

    [Column("text96")]
    public string? Text96
    {
        get => _text96.GetValue(4895, this);
        set
        {
            if (SetField(ref _text96, value.ValueForSet(4895, this))) OnPropertyChanged(nameof(TextShort96));
        }
    }

    private string? _text97;

    [Column("text97")]
    public string? Text97
    {
        get => _text97.GetValue(4896, this);
        set
        {
            if (SetField(ref _text97, value.ValueForSet(4896, this))) OnPropertyChanged(nameof(TextShort97));
        }
    }

    private string? _text98;

    [Column("text98")]
    public string? Text98
    {
        get => _text98.GetValue(4897, this);
        set
        {
            if (SetField(ref _text98, value.ValueForSet(4897, this))) OnPropertyChanged(nameof(TextShort98));
        }
    }

    private string? _text99;

    [Column("text99")]
    public string? Text99
    {
        get => _text99.GetValue(4898, this);
        set
        {
            if (SetField(ref _text99, value.ValueForSet(4898, this))) OnPropertyChanged(nameof(TextShort99));
        }
    }

    /// <summary>
    /// Last text backing field. A further text slot would need a fresh number, because 4900, the
    /// next in sequence, is already used by Num1.
    /// </summary>
    private string? _text100;

    [Column("text100")]
    public string? Text100
    {
        // Text100 closes the text range at 4899. The next number, 4900, starts the decimal slots.
        get => _text100.GetValue(4899, this);
        set
        {
            // As in every text setter, the TextShort100 notice is raised only after SetField
            // returns true.
            if (SetField(ref _text100, value.ValueForSet(4899, this))) OnPropertyChanged(nameof(TextShort100));
        }
    }

    /// <summary>
    /// TextShort1 reads through the Text1 getter, so GetValue(4800, this) is applied before
    /// GetTextShort shortens the text. It has no backing field and is computed on each read.
    /// NotMapped keeps it out of the column mapping.
    /// </summary>
    [NotMapped] public string? TextShort1 => Text1.GetTextShort();

    /// <summary>
    /// Each TextShortN pairs with TextN and is refreshed in views only by the notice raised in the
    /// TextN setter.
    /// </summary>
    [NotMapped] public string? TextShort2 => Text2.GetTextShort();

    [NotMapped] public string? TextShort3 => Text3.GetTextShort();

    [NotMapped] public string? TextShort4 => Text4.GetTextShort();

    [NotMapped] public string? TextShort5 => Text5.GetTextShort();

    [NotMapped] public string? TextShort6 => Text6.GetTextShort();

    [NotMapped] public string? TextShort7 => Text7.GetTextShort();

    [NotMapped] public string? TextShort8 => Text8.GetTextShort();

    [NotMapped] public string? TextShort9 => Text9.GetTextShort();

    /// <summary>
    /// TextShort10 depends on Text10 alone, so a change to any other slot does not announce it.
    /// </summary>
    [NotMapped] public string? TextShort10 => Text10.GetTextShort();

    [NotMapped] public string? TextShort11 => Text11.GetTextShort();

    [NotMapped] public string? TextShort12 => Text12.GetTextShort();

    [NotMapped] public string? TextShort13 => Text13.GetTextShort();

    [NotMapped] public string? TextShort14 => Text14.GetTextShort();

    [NotMapped] public string? TextShort15 => Text15.GetTextShort();

    [NotMapped] public string? TextShort16 => Text16.GetTextShort();

    [NotMapped] public string? TextShort17 => Text17.GetTextShort();

    [NotMapped] public string? TextShort18 => Text18.GetTextShort();

    [NotMapped] public string? TextShort19 => Text19.GetTextShort();

    [NotMapped] public string? TextShort20 => Text20.GetTextShort();

    [NotMapped] public string? TextShort21 => Text21.GetTextShort();

    [NotMapped] public string? TextShort22 => Text22.GetTextShort();

    [NotMapped] public string? TextShort23 => Text23.GetTextShort();

    [NotMapped] public string? TextShort24 => Text24.GetTextShort();

    [NotMapped] public string? TextShort25 => Text25.GetTextShort();

    [NotMapped] public string? TextShort26 => Text26.GetTextShort();

    [NotMapped] public string? TextShort27 => Text27.GetTextShort();

    [NotMapped] public string? TextShort28 => Text28.GetTextShort();

    [NotMapped] public string? TextShort29 => Text29.GetTextShort();

    [NotMapped] public string? TextShort30 => Text30.GetTextShort();

    [NotMapped] public string? TextShort31 => Text31.GetTextShort();

    [NotMapped] public string? TextShort32 => Text32.GetTextShort();

    [NotMapped] public string? TextShort33 => Text33.GetTextShort();

    [NotMapped] public string? TextShort34 => Text34.GetTextShort();

    [NotMapped] public string? TextShort35 => Text35.GetTextShort();

    [NotMapped] public string? TextShort36 => Text36.GetTextShort();

    [NotMapped] public string? TextShort37 => Text37.GetTextShort();

    [NotMapped] public string? TextShort38 => Text38.GetTextShort();

    [NotMapped] public string? TextShort39 => Text39.GetTextShort();

    [NotMapped] public string? TextShort40 => Text40.GetTextShort();

    [NotMapped] public string? TextShort41 => Text41.GetTextShort();

    [NotMapped] public string? TextShort42 => Text42.GetTextShort();

    [NotMapped] public string? TextShort43 => Text43.GetTextShort();

    [NotMapped] public string? TextShort44 => Text44.GetTextShort();

    [NotMapped] public string? TextShort45 => Text45.GetTextShort();

    [NotMapped] public string? TextShort46 => Text46.GetTextShort();

    [NotMapped] public string? TextShort47 => Text47.GetTextShort();

    [NotMapped] public string? TextShort48 => Text48.GetTextShort();

    [NotMapped] public string? TextShort49 => Text49.GetTextShort();

    /// <summary>
    /// TextShort50 is derived from Text50 on each read and is never stored.
    /// </summary>
    [NotMapped] public string? TextShort50 => Text50.GetTextShort();

    [NotMapped] public string? TextShort51 => Text51.GetTextShort();

    [NotMapped] public string? TextShort52 => Text52.GetTextShort();

    [NotMapped] public string? TextShort53 => Text53.GetTextShort();

    [NotMapped] public string? TextShort54 => Text54.GetTextShort();

    [NotMapped] public string? TextShort55 => Text55.GetTextShort();

    [NotMapped] public string? TextShort56 => Text56.GetTextShort();

    [NotMapped] public string? TextShort57 => Text57.GetTextShort();

    [NotMapped] public string? TextShort58 => Text58.GetTextShort();

    [NotMapped] public string? TextShort59 => Text59.GetTextShort();

    [NotMapped] public string? TextShort60 => Text60.GetTextShort();

    [NotMapped] public string? TextShort61 => Text61.GetTextShort();

    [NotMapped] public string? TextShort62 => Text62.GetTextShort();

    [NotMapped] public string? TextShort63 => Text63.GetTextShort();

    [NotMapped] public string? TextShort64 => Text64.GetTextShort();

    [NotMapped] public string? TextShort65 => Text65.GetTextShort();

    [NotMapped] public string? TextShort66 => Text66.GetTextShort();

    [NotMapped] public string? TextShort67 => Text67.GetTextShort();

    [NotMapped] public string? TextShort68 => Text68.GetTextShort();

    [NotMapped] public string? TextShort69 => Text69.GetTextShort();

    [NotMapped] public string? TextShort70 => Text70.GetTextShort();

    [NotMapped] public string? TextShort71 => Text71.GetTextShort();

    [NotMapped] public string? TextShort72 => Text72.GetTextShort();

    [NotMapped] public string? TextShort73 => Text73.GetTextShort();

    [NotMapped] public string? TextShort74 => Text74.GetTextShort();

    [NotMapped] public string? TextShort75 => Text75.GetTextShort();

    [NotMapped] public string? TextShort76 => Text76.GetTextShort();

    [NotMapped] public string? TextShort77 => Text77.GetTextShort();

    [NotMapped] public string? TextShort78 => Text78.GetTextShort();

    [NotMapped] public string? TextShort79 => Text79.GetTextShort();

    [NotMapped] public string? TextShort80 => Text80.GetTextShort();

    [NotMapped] public string? TextShort81 => Text81.GetTextShort();

    [NotMapped] public string? TextShort82 => Text82.GetTextShort();

    [NotMapped] public string? TextShort83 => Text83.GetTextShort();

    [NotMapped] public string? TextShort84 => Text84.GetTextShort();

    [NotMapped] public string? TextShort85 => Text85.GetTextShort();

    [NotMapped] public string? TextShort86 => Text86.GetTextShort();

    [NotMapped] public string? TextShort87 => Text87.GetTextShort();

    [NotMapped] public string? TextShort88 => Text88.GetTextShort();

    [NotMapped] public string? TextShort89 => Text89.GetTextShort();

    [NotMapped] public string? TextShort90 => Text90.GetTextShort();

    [NotMapped] public string? TextShort91 => Text91.GetTextShort();

    [NotMapped] public string? TextShort92 => Text92.GetTextShort();

    [NotMapped] public string? TextShort93 => Text93.GetTextShort();

    [NotMapped] public string? TextShort94 => Text94.GetTextShort();

    [NotMapped] public string? TextShort95 => Text95.GetTextShort();

    [NotMapped] public string? TextShort96 => Text96.GetTextShort();

    [NotMapped] public string? TextShort97 => Text97.GetTextShort();

    [NotMapped] public string? TextShort98 => Text98.GetTextShort();

    [NotMapped] public string? TextShort99 => Text99.GetTextShort();

    /// <summary>
    /// Last derived short text. A TextShortN without a matching notice in its TextN setter would
    /// leave bound views showing the value first read.
    /// </summary>
    [NotMapped] public string? TextShort100 => Text100.GetTextShort();

    /// <summary>
    /// Decimal slots hold nullable values, so null is a state distinct from zero.
    /// </summary>
    private decimal? _num1;

    /// <summary>
    /// Num1 to Num20 map to columns num1 to num20. Unlike the text slots, no derived property
    /// depends on them, so the setter only stores.
    /// </summary>
    [Column("num1")]
    public decimal? Num1
    {
        // Decimal slots use 4899 plus their index, so Num1 is 4900 and Num20 is 4919.
        get => _num1.GetValue(4900, this);
        // The bool result of SetField is discarded because nothing else in this class depends on a
        // change to this value.
        set => SetField(ref _num1, value.ValueForSet(4900, this));
    }

    private decimal? _num2;

    [Column("num2")]
    public decimal? Num2
    {
        get => _num2.GetValue(4901, this);
        set => SetField(ref _num2, value.ValueForSet(4901, this));
    }

    private decimal? _num3;

    [Column("num3")]
    public decimal? Num3
    {
        get => _num3.GetValue(4902, this);
        set => SetField(ref _num3, value.ValueForSet(4902, this));
    }

    private decimal? _num4;

    [Column("num4")]
    public decimal? Num4
    {
        get => _num4.GetValue(4903, this);
        set => SetField(ref _num4, value.ValueForSet(4903, this));
    }

    private decimal? _num5;

    [Column("num5")]
    public decimal? Num5
    {
        get => _num5.GetValue(4904, this);
        set => SetField(ref _num5, value.ValueForSet(4904, this));
    }

    private decimal? _num6;

    [Column("num6")]
    public decimal? Num6
    {
        get => _num6.GetValue(4905, this);
        set => SetField(ref _num6, value.ValueForSet(4905, this));
    }

    private decimal? _num7;

    [Column("num7")]
    public decimal? Num7
    {
        get => _num7.GetValue(4906, this);
        set => SetField(ref _num7, value.ValueForSet(4906, this));
    }

    private decimal? _num8;

    [Column("num8")]
    public decimal? Num8
    {
        get => _num8.GetValue(4907, this);
        set => SetField(ref _num8, value.ValueForSet(4907, this));
    }

    private decimal? _num9;

    [Column("num9")]
    public decimal? Num9
    {
        get => _num9.GetValue(4908, this);
        set => SetField(ref _num9, value.ValueForSet(4908, this));
    }

    private decimal? _num10;

    [Column("num10")]
    public decimal? Num10
    {
        // Num10 uses 4899 + 10 = 4909.
        get => _num10.GetValue(4909, this);
        set => SetField(ref _num10, value.ValueForSet(4909, this));
    }

    private decimal? _num11;

    [Column("num11")]
    public decimal? Num11
    {
        get => _num11.GetValue(4910, this);
        set => SetField(ref _num11, value.ValueForSet(4910, this));
    }

    private decimal? _num12;

    [Column("num12")]
    public decimal? Num12
    {
        get => _num12.GetValue(4911, this);
        set => SetField(ref _num12, value.ValueForSet(4911, this));
    }

    private decimal? _num13;

    [Column("num13")]
    public decimal? Num13
    {
        get => _num13.GetValue(4912, this);
        set => SetField(ref _num13, value.ValueForSet(4912, this));
    }

    private decimal? _num14;

    [Column("num14")]
    public decimal? Num14
    {
        get => _num14.GetValue(4913, this);
        set => SetField(ref _num14, value.ValueForSet(4913, this));
    }

    private decimal? _num15;

    [Column("num15")]
    public decimal? Num15
    {
        // Num15 uses 4899 + 15 = 4914 in both getter and setter.
        get => _num15.GetValue(4914, this);
        set => SetField(ref _num15, value.ValueForSet(4914, this));
    }

    private decimal? _num16;

    [Column("num16")]
    public decimal? Num16
    {
        get => _num16.GetValue(4915, this);
        set => SetField(ref _num16, value.ValueForSet(4915, this));
    }

    private decimal? _num17;

    [Column("num17")]
    public decimal? Num17
    {
        get => _num17.GetValue(4916, this);
        set => SetField(ref _num17, value.ValueForSet(4916, this));
    }

    private decimal? _num18;

    [Column("num18")]
    public decimal? Num18
    {
        get => _num18.GetValue(4917, this);
        set => SetField(ref _num18, value.ValueForSet(4917, this));
    }

    private decimal? _num19;

    [Column("num19")]
    public decimal? Num19
    {
        get => _num19.GetValue(4918, this);
        set => SetField(ref _num19, value.ValueForSet(4918, this));
    }

    private decimal? _num20;

    [Column("num20")]
    public decimal? Num20
    {
        // Num20 ends the decimal range at 4919, and 4920 begins the integer slots.
        get => _num20.GetValue(4919, this);
        set => SetField(ref _num20, value.ValueForSet(4919, this));
    }

    /// <summary>
    /// Integer slots are nullable ints, so an unset value is null rather than zero.
    /// </summary>
    private int? _int1;

    /// <summary>
    /// Int1 to Int20 map to columns int1 to int20. Like the decimal slots, they have no dependents.
    /// </summary>
    [Column("int1")]
    public int? Int1
    {
        // Integer slots use 4919 plus their index, so Int1 is 4920 and Int20 is 4939.
        get => _int1.GetValue(4920, this);
        set => SetField(ref _int1, value.ValueForSet(4920, this));
    }

    private int? _int2;

    [Column("int2")]
    public int? Int2
    {
        get => _int2.GetValue(4921, this);
        set => SetField(ref _int2, value.ValueForSet(4921, this));
    }

    private int? _int3;

    [Column("int3")]
    public int? Int3
    {
        get => _int3.GetValue(4922, this);
        set => SetField(ref _int3, value.ValueForSet(4922, this));
    }

    private int? _int4;

    [Column("int4")]
    public int? Int4
    {
        get => _int4.GetValue(4923, this);
        set => SetField(ref _int4, value.ValueForSet(4923, this));
    }

    private int? _int5;

    [Column("int5")]
    public int? Int5
    {
        get => _int5.GetValue(4924, this);
        set => SetField(ref _int5, value.ValueForSet(4924, this));
    }

    private int? _int6;

    [Column("int6")]
    public int? Int6
    {
        get => _int6.GetValue(4925, this);
        set => SetField(ref _int6, value.ValueForSet(4925, this));
    }

    private int? _int7;

    [Column("int7")]
    public int? Int7
    {
        get => _int7.GetValue(4926, this);
        set => SetField(ref _int7, value.ValueForSet(4926, this));
    }

    private int? _int8;

    [Column("int8")]
    public int? Int8
    {
        get => _int8.GetValue(4927, this);
        set => SetField(ref _int8, value.ValueForSet(4927, this));
    }

    private int? _int9;

    [Column("int9")]
    public int? Int9
    {
        get => _int9.GetValue(4928, this);
        set => SetField(ref _int9, value.ValueForSet(4928, this));
    }

    private int? _int10;

    [Column("int10")]
    public int? Int10
    {
        // Int10 uses 4919 + 10 = 4929.
        get => _int10.GetValue(4929, this);
        set => SetField(ref _int10, value.ValueForSet(4929, this));
    }

    private int? _int11;

    [Column("int11")]
    public int? Int11
    {
        get => _int11.GetValue(4930, this);
        set => SetField(ref _int11, value.ValueForSet(4930, this));
    }

    private int? _int12;

    [Column("int12")]
    public int? Int12
    {
        get => _int12.GetValue(4931, this);
        set => SetField(ref _int12, value.ValueForSet(4931, this));
    }

    private int? _int13;

    [Column("int13")]
    public int? Int13
    {
        get => _int13.GetValue(4932, this);
        set => SetField(ref _int13, value.ValueForSet(4932, this));
    }

    private int? _int14;

    [Column("int14")]
    public int? Int14
    {
        get => _int14.GetValue(4933, this);
        set => SetField(ref _int14, value.ValueForSet(4933, this));
    }

    private int? _int15;

    [Column("int15")]
    public int? Int15
    {
        // Int15 uses 4919 + 15 = 4934.
        get => _int15.GetValue(4934, this);
        set => SetField(ref _int15, value.ValueForSet(4934, this));
    }

    private int? _int16;

    [Column("int16")]
    public int? Int16
    {
        get => _int16.GetValue(4935, this);
        set => SetField(ref _int16, value.ValueForSet(4935, this));
    }

    private int? _int17;

    [Column("int17")]
    public int? Int17
    {
        get => _int17.GetValue(4936, this);
        set => SetField(ref _int17, value.ValueForSet(4936, this));
    }

    private int? _int18;

    [Column("int18")]
    public int? Int18
    {
        get => _int18.GetValue(4937, this);
        set => SetField(ref _int18, value.ValueForSet(4937, this));
    }

    private int? _int19;

    [Column("int19")]
    public int? Int19
    {
        get => _int19.GetValue(4938, this);
        set => SetField(ref _int19, value.ValueForSet(4938, this));
    }

    private int? _int20;

    [Column("int20")]
    public int? Int20
    {
        // Int20 ends the integer range at 4939.
        get => _int20.GetValue(4939, this);
        set => SetField(ref _int20, value.ValueForSet(4939, this));
    }

    /// <summary>
    /// Flag slots are non-nullable bool, so a new instance starts at false. Unlike the other slot
    /// kinds, they have no unset state.
    /// </summary>
    private bool _check1;

    /// <summary>
    /// Check1 to Check20 map to columns check1 to check20. Unlike the NotMapped Check flag at the
    /// top, they are persisted and pass through GetValue and ValueForSet.
    /// </summary>
    [Column("check1")]
    public bool Check1
    {
        // Flag slots use 4939 plus their index, so Check1 is 4940 and Check20 is 4959.
        get => _check1.GetValue(4940, this);
        set => SetField(ref _check1, value.ValueForSet(4940, this));
    }

    private bool _check2;

    [Column("check2")]
    public bool Check2
    {
        get => _check2.GetValue(4941, this);
        set => SetField(ref _check2, value.ValueForSet(4941, this));
    }

    private bool _check3;

    [Column("check3")]
    public bool Check3
    {
        get => _check3.GetValue(4942, this);
        set => SetField(ref _check3, value.ValueForSet(4942, this));
    }

    private bool _check4;

    [Column("check4")]
    public bool Check4
    {
        get => _check4.GetValue(4943, this);
        set => SetField(ref _check4, value.ValueForSet(4943, this));
    }

    private bool _check5;

    [Column("check5")]
    public bool Check5
    {
        get => _check5.GetValue(4944, this);
        set => SetField(ref _check5, value.ValueForSet(4944, this));
    }

    private bool _check6;

    [Column("check6")]
    public bool Check6
    {
        get => _check6.GetValue(4945, this);
        set => SetField(ref _check6, value.ValueForSet(4945, this));
    }

    private bool _check7;

    [Column("check7")]
    public bool Check7
    {
        get => _check7.GetValue(4946, this);
        set => SetField(ref _check7, value.ValueForSet(4946, this));
    }

    private bool _check8;

    [Column("check8")]
    public bool Check8
    {
        get => _check8.GetValue(4947, this);
        set => SetField(ref _check8, value.ValueForSet(4947, this));
    }

    private bool _check9;

    [Column("check9")]
    public bool Check9
    {
        get => _check9.GetValue(4948, this);
        set => SetField(ref _check9, value.ValueForSet(4948, this));
    }

    private bool _check10;

    [Column("check10")]
    public bool Check10
    {
        // Check10 uses 4939 + 10 = 4949.
        get => _check10.GetValue(4949, this);
        set => SetField(ref _check10, value.ValueForSet(4949, this));
    }

    private bool _check11;

    [Column("check11")]
    public bool Check11
    {
        get => _check11.GetValue(4950, this);
        set => SetField(ref _check11, value.ValueForSet(4950, this));
    }

    private bool _check12;

    [Column("check12")]
    public bool Check12
    {
        get => _check12.GetValue(4951, this);
        set => SetField(ref _check12, value.ValueForSet(4951, this));
    }

    private bool _check13;

    [Column("check13")]
    public bool Check13
    {
        get => _check13.GetValue(4952, this);
        set => SetField(ref _check13, value.ValueForSet(4952, this));
    }

    private bool _check14;

    [Column("check14")]
    public bool Check14
    {
        get => _check14.GetValue(4953, this);
        set => SetField(ref _check14, value.ValueForSet(4953, this));
    }

    private bool _check15;

    [Column("check15")]
    public bool Check15
    {
        // Check15 uses 4939 + 15 = 4954.
        get => _check15.GetValue(4954, this);
        set => SetField(ref _check15, value.ValueForSet(4954, this));
    }

    private bool _check16;

    [Column("check16")]
    public bool Check16
    {
        get => _check16.GetValue(4955, this);
        set => SetField(ref _check16, value.ValueForSet(4955, this));
    }

    private bool _check17;

    [Column("check17")]
    public bool Check17
    {
        get => _check17.GetValue(4956, this);
        set => SetField(ref _check17, value.ValueForSet(4956, this));
    }

    private bool _check18;

    [Column("check18")]
    public bool Check18
    {
        get => _check18.GetValue(4957, this);
        set => SetField(ref _check18, value.ValueForSet(4957, this));
    }

    private bool _check19;

    [Column("check19")]
    public bool Check19
    {
        get => _check19.GetValue(4958, this);
        set => SetField(ref _check19, value.ValueForSet(4958, this));
    }

    private bool _check20;

    [Column("check20")]
    public bool Check20
    {
        // Check20 ends the flag range at 4959.
        get => _check20.GetValue(4959, this);
        set => SetField(ref _check20, value.ValueForSet(4959, this));
    }

    /// <summary>
    /// Unlike the other date backing fields, _date1 is read directly inside its own setter to
    /// derive Period1 and Base.Date.
    /// </summary>
    private DateTime? _date1;

    /// <summary>
    /// Date1 is the only date slot with side effects: a change updates Period1 and, when Base is
    /// present, Base.Date.
    /// </summary>
    [Column("date1")]
    public DateTime? Date1
    {
        // Date slots use 4959 plus their index, so Date1 is 4960 and Date20 is 4979.
        get => _date1.GetValue(4960, this);
        set
        {
            // Nothing below runs unless SetField returns true. An assignment that SetField does
            // not report as a change leaves Period1 and Base.Date as they are.
            if (!SetField(ref _date1, value.ValueForSet(4960, this))) return;
            // Period1 is derived from the stored _date1, not from the Date1 getter, so
            // GetValue(4960) is not applied here. Clearing Date1 to null makes the
            // null-conditional yield null, which clears Period1 as well. The assignment goes
            // through the Period1 setter, and so through ValueForSet(5020).
            Period1 = _date1?.GetPeriod();
            // With no Base object there is nothing to mirror the date into, so the setter stops
            // after updating Period1.
            if (Base is null) return;
            // Base.Date mirrors Date1 and falls back to CreatedAt when Date1 is null. For example,
            // setting Date1 to a date d puts d in Base.Date. Clearing Date1 later puts CreatedAt
            // there instead.
            Base.Date = _date1 ?? CreatedAt;
        }
    }

    private DateTime? _date2;

    /// <summary>
    /// Date2 to Date20 are plain date slots that update neither Period1 nor Base.Date.
    /// </summary>
    [Column("date2")]
    public DateTime? Date2
    {
        // Date2 uses 4959 + 2 = 4961.
        get => _date2.GetValue(4961, this);
        set => SetField(ref _date2, value.ValueForSet(4961, this));
    }

    private DateTime? _date3;

    [Column("date3")]
    public DateTime? Date3
    {
        get => _date3.GetValue(4962, this);
        set => SetField(ref _date3, value.ValueForSet(4962, this));
    }

    private DateTime? _date4;

    [Column("date4")]
    public DateTime? Date4
    {
        get => _date4.GetValue(4963, this);
        set => SetField(ref _date4, value.ValueForSet(4963, this));
    }

    private DateTime? _date5;

    [Column("date5")]
    public DateTime? Date5
    {
        get => _date5.GetValue(4964, this);
        set => SetField(ref _date5, value.ValueForSet(4964, this));
    }

    private DateTime? _date6;

    [Column("date6")]
    public DateTime? Date6
    {
        get => _date6.GetValue(4965, this);
        set => SetField(ref _date6, value.ValueForSet(4965, this));
    }

    private DateTime? _date7;

    [Column("date7")]
    public DateTime? Date7
    {
        get => _date7.GetValue(4966, this);
        set => SetField(ref _date7, value.ValueForSet(4966, this));
    }

    private DateTime? _date8;

    [Column("date8")]
    public DateTime? Date8
    {
        get => _date8.GetValue(4967, this);
        set => SetField(ref _date8, value.ValueForSet(4967, this));
    }

    private DateTime? _date9;

    [Column("date9")]
    public DateTime? Date9
    {
        get => _date9.GetValue(4968, this);
        set => SetField(ref _date9, value.ValueForSet(4968, this));
    }

    private DateTime? _date10;

    [Column("date10")]
    public DateTime? Date10
    {
        // Date10 uses 4959 + 10 = 4969.
        get => _date10.GetValue(4969, this);
        set => SetField(ref _date10, value.ValueForSet(4969, this));
    }

    private DateTime? _date11;

    [Column("date11")]
    public DateTime? Date11
    {
        get => _date11.GetValue(4970, this);
        set => SetField(ref _date11, value.ValueForSet(4970, this));
    }

    private DateTime? _date12;

    [Column("date12")]
    public DateTime? Date12
    {
        get => _date12.GetValue(4971, this);
        set => SetField(ref _date12, value.ValueForSet(4971, this));
    }

    private DateTime? _date13;

    [Column("date13")]
    public DateTime? Date13
    {
        get => _date13.GetValue(4972, this);
        set => SetField(ref _date13, value.ValueForSet(4972, this));
    }

    private DateTime? _date14;

    [Column("date14")]
    public DateTime? Date14
    {
        get => _date14.GetValue(4973, this);
        set => SetField(ref _date14, value.ValueForSet(4973, this));
    }

    private DateTime? _date15;

    [Column("date15")]
    public DateTime? Date15
    {
        // Date15 uses 4959 + 15 = 4974.
        get => _date15.GetValue(4974, this);
        set => SetField(ref _date15, value.ValueForSet(4974, this));
    }

    private DateTime? _date16;

    [Column("date16")]
    public DateTime? Date16
    {
        get => _date16.GetValue(4975, this);
        set => SetField(ref _date16, value.ValueForSet(4975, this));
    }

    private DateTime? _date17;

    [Column("date17")]
    public DateTime? Date17
    {
        get => _date17.GetValue(4976, this);
        set => SetField(ref _date17, value.ValueForSet(4976, this));
    }

    private DateTime? _date18;

    [Column("date18")]
    public DateTime? Date18
    {
        get => _date18.GetValue(4977, this);
        set => SetField(ref _date18, value.ValueForSet(4977, this));
    }

    private DateTime? _date19;

    [Column("date19")]
    public DateTime? Date19
    {
        get => _date19.GetValue(4978, this);
        set => SetField(ref _date19, value.ValueForSet(4978, this));
    }

    private DateTime? _date20;

    [Column("date20")]
    public DateTime? Date20
    {
        // Date20 ends the date range at 4979.
        get => _date20.GetValue(4979, this);
        set => SetField(ref _date20, value.ValueForSet(4979, this));
    }

    /// <summary>
    /// Time slots hold nullable TimeSpan values, kept separate from the date slots.
    /// </summary>
    private TimeSpan? _time1;

    /// <summary>
    /// Time1 to Time20 map to columns time1 to time20 and have no dependents.
    /// </summary>
    [Column("time1")]
    public TimeSpan? Time1
    {
        // Time slots use 4979 plus their index, so Time1 is 4980 and Time20 is 4999.
        get => _time1.GetValue(4980, this);
        set => SetField(ref _time1, value.ValueForSet(4980, this));
    }

    private TimeSpan? _time2;

    [Column("time2")]
    public TimeSpan? Time2
    {
        get => _time2.GetValue(4981, this);
        set => SetField(ref _time2, value.ValueForSet(4981, this));
    }

    private TimeSpan? _time3;

    [Column("time3")]
    public TimeSpan? Time3
    {
        get => _time3.GetValue(4982, this);
        set => SetField(ref _time3, value.ValueForSet(4982, this));
    }

    private TimeSpan? _time4;

    [Column("time4")]
    public TimeSpan? Time4
    {
        get => _time4.GetValue(4983, this);
        set => SetField(ref _time4, value.ValueForSet(4983, this));
    }

    private TimeSpan? _time5;

    [Column("time5")]
    public TimeSpan? Time5
    {
        get => _time5.GetValue(4984, this);
        set => SetField(ref _time5, value.ValueForSet(4984, this));
    }

    private TimeSpan? _time6;

    [Column("time6")]
    public TimeSpan? Time6
    {
        get => _time6.GetValue(4985, this);
        set => SetField(ref _time6, value.ValueForSet(4985, this));
    }

    private TimeSpan? _time7;

    [Column("time7")]
    public TimeSpan? Time7
    {
        get => _time7.GetValue(4986, this);
        set => SetField(ref _time7, value.ValueForSet(4986, this));
    }

    private TimeSpan? _time8;

    [Column("time8")]
    public TimeSpan? Time8
    {
        get => _time8.GetValue(4987, this);
        set => SetField(ref _time8, value.ValueForSet(4987, this));
    }

    private TimeSpan? _time9;

    [Column("time9")]
    public TimeSpan? Time9
    {
        get => _time9.GetValue(4988, this);
        set => SetField(ref _time9, value.ValueForSet(4988, this));
    }

    private TimeSpan? _time10;

    [Column("time10")]
    public TimeSpan? Time10
    {
        // Time10 uses 4979 + 10 = 4989.
        get => _time10.GetValue(4989, this);
        set => SetField(ref _time10, value.ValueForSet(4989, this));
    }

    private TimeSpan? _time11;

    [Column("time11")]
    public TimeSpan? Time11
    {
        get => _time11.GetValue(4990, this);
        set => SetField(ref _time11, value.ValueForSet(4990, this));
    }

    private TimeSpan? _time12;

    [Column("time12")]
    public TimeSpan? Time12
    {
        get => _time12.GetValue(4991, this);
        set => SetField(ref _time12, value.ValueForSet(4991, this));
    }

    private TimeSpan? _time13;

    [Column("time13")]
    public TimeSpan? Time13
    {
        get => _time13.GetValue(4992, this);
        set => SetField(ref _time13, value.ValueForSet(4992, this));
    }

    private TimeSpan? _time14;

    [Column("time14")]
    public TimeSpan? Time14
    {
        get => _time14.GetValue(4993, this);
        set => SetField(ref _time14, value.ValueForSet(4993, this));
    }

    private TimeSpan? _time15;

    [Column("time15")]
    public TimeSpan? Time15
    {
        // Time15 uses 4979 + 15 = 4994.
        get => _time15.GetValue(4994, this);
        set => SetField(ref _time15, value.ValueForSet(4994, this));
    }

    private TimeSpan? _time16;

    [Column("time16")]
    public TimeSpan? Time16
    {
        get => _time16.GetValue(4995, this);
        set => SetField(ref _time16, value.ValueForSet(4995, this));
    }

    private TimeSpan? _time17;

    [Column("time17")]
    public TimeSpan? Time17
    {
        get => _time17.GetValue(4996, this);
        set => SetField(ref _time17, value.ValueForSet(4996, this));
    }

    private TimeSpan? _time18;

    [Column("time18")]
    public TimeSpan? Time18
    {
        get => _time18.GetValue(4997, this);
        set => SetField(ref _time18, value.ValueForSet(4997, this));
    }

    private TimeSpan? _time19;

    [Column("time19")]
    public TimeSpan? Time19
    {
        get => _time19.GetValue(4998, this);
        set => SetField(ref _time19, value.ValueForSet(4998, this));
    }

    private TimeSpan? _time20;

    [Column("time20")]
    public TimeSpan? Time20
    {
        // Time20 ends the time range at 4999, and the category id slots continue at 5000.
        get => _time20.GetValue(4999, this);
        set => SetField(ref _time20, value.ValueForSet(4999, this));
    }

    /// <summary>
    /// Category id slots store only the key. The related Category object is held in a separate
    /// backing field.
    /// </summary>
    private int? _category1Id;

    /// <summary>
    /// Category1Id to Category20Id map to columns cate1_id to cate20_id. The column prefix is
    /// shorter than the property name.
    /// </summary>
    [Column("cate1_id")]
    public int? Category1Id
    {
        // Category id slots use 4999 plus their index, so Category1Id is 5000 and Category20Id is
        // 5019.
        get => _category1Id.GetValue(5000, this);
        // This setter neither changes Category1 nor raises a notice for Category1Items or
        // Category1Order.
        set => SetField(ref _category1Id, value.ValueForSet(5000, this));
    }

    /// <summary>
    /// Backing field for the Category object paired with Category1Id, held apart from the id.
    /// </summary>
    private Category? _category1;

    /// <summary>
    /// The virtual modifier lets a derived type override this property. The value is not run
    /// through GetValue or ValueForSet, and assigning it does not change Category1Id in this class.
    /// </summary>
    public virtual Category? Category1
    {
        get => _category1;
        // SetField stores the object as given, with no slot number.
        set => SetField(ref _category1, value);
    }

    /// <summary>
    /// Category1Items has no backing field. Every read calls CategoryUtils.GetComboBoxItems with
    /// InfoTypes.Q, the Category1 name and this instance. Bound views re-read it when
    /// ChangeItemSourceBinding is called with key 1.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category1Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category1, this);

    private int? _category2Id;

    [Column("cate2_id")]
    public int? Category2Id
    {
        // Category2Id uses 4999 + 2 = 5001.
        get => _category2Id.GetValue(5001, this);
        set => SetField(ref _category2Id, value.ValueForSet(5001, this));
    }

    private Category? _category2;

    /// <summary>
    /// Category2 is the object side of Category2Id and, like Category1, is set independently of the
    /// id.
    /// </summary>
    public virtual Category? Category2
    {
        get => _category2;
        set => SetField(ref _category2, value);
    }

    /// <summary>
    /// Bound views re-read Category2Items when ChangeItemSourceBinding is called with key 2. The
    /// string key and the index in the property name must match.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category2Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category2, this);

    private int? _category3Id;

    [Column("cate3_id")]
    public int? Category3Id
    {
        get => _category3Id.GetValue(5002, this);
        set => SetField(ref _category3Id, value.ValueForSet(5002, this));
    }

    private Category? _category3;

    public virtual Category? Category3
    {
        get => _category3;
        set => SetField(ref _category3, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category3Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category3, this);

    private int? _category4Id;

    [Column("cate4_id")]
    public int? Category4Id
    {
        get => _category4Id.GetValue(5003, this);
        set => SetField(ref _category4Id, value.ValueForSet(5003, this));
    }

    private Category? _category4;

    public virtual Category? Category4
    {
        get => _category4;
        set => SetField(ref _category4, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category4Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category4, this);

    private int? _category5Id;

    [Column("cate5_id")]
    public int? Category5Id
    {
        get => _category5Id.GetValue(5004, this);
        set => SetField(ref _category5Id, value.ValueForSet(5004, this));
    }

    private Category? _category5;

    public virtual Category? Category5
    {
        get => _category5;
        set => SetField(ref _category5, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category5Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category5, this);

    private int? _category6Id;

    [Column("cate6_id")]
    public int? Category6Id
    {
        get => _category6Id.GetValue(5005, this);
        set => SetField(ref _category6Id, value.ValueForSet(5005, this));
    }

    private Category? _category6;

    public virtual Category? Category6
    {
        get => _category6;
        set => SetField(ref _category6, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category6Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category6, this);

    private int? _category7Id;

    [Column("cate7_id")]
    public int? Category7Id
    {
        get => _category7Id.GetValue(5006, this);
        set => SetField(ref _category7Id, value.ValueForSet(5006, this));
    }

    private Category? _category7;

    public virtual Category? Category7
    {
        get => _category7;
        set => SetField(ref _category7, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category7Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category7, this);

    private int? _category8Id;

    [Column("cate8_id")]
    public int? Category8Id
    {
        get => _category8Id.GetValue(5007, this);
        set => SetField(ref _category8Id, value.ValueForSet(5007, this));
    }

    private Category? _category8;

    public virtual Category? Category8
    {
        get => _category8;
        set => SetField(ref _category8, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category8Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category8, this);

    private int? _category9Id;

    [Column("cate9_id")]
    public int? Category9Id
    {
        get => _category9Id.GetValue(5008, this);
        set => SetField(ref _category9Id, value.ValueForSet(5008, this));
    }

    private Category? _category9;

    public virtual Category? Category9
    {
        get => _category9;
        set => SetField(ref _category9, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category9Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category9, this);

    private int? _category10Id;

    [Column("cate10_id")]
    public int? Category10Id
    {
        // Category10Id uses 4999 + 10 = 5009.
        get => _category10Id.GetValue(5009, this);
        set => SetField(ref _category10Id, value.ValueForSet(5009, this));
    }

    private Category? _category10;

    public virtual Category? Category10
    {
        get => _category10;
        set => SetField(ref _category10, value);
    }

    /// <summary>
    /// Category10Items is reached only by the exact key 10 in ChangeItemSourceBinding. Keys such as
    /// 010, or 10 with spaces around it, do not refresh it.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category10Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category10, this);

    private int? _category11Id;

    [Column("cate11_id")]
    public int? Category11Id
    {
        get => _category11Id.GetValue(5010, this);
        set => SetField(ref _category11Id, value.ValueForSet(5010, this));
    }

    private Category? _category11;

    public virtual Category? Category11
    {
        get => _category11;
        set => SetField(ref _category11, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category11Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category11, this);

    private int? _category12Id;

    [Column("cate12_id")]
    public int? Category12Id
    {
        get => _category12Id.GetValue(5011, this);
        set => SetField(ref _category12Id, value.ValueForSet(5011, this));
    }

    private Category? _category12;

    public virtual Category? Category12
    {
        get => _category12;
        set => SetField(ref _category12, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category12Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category12, this);

    private int? _category13Id;

    [Column("cate13_id")]
    public int? Category13Id
    {
        get => _category13Id.GetValue(5012, this);
        set => SetField(ref _category13Id, value.ValueForSet(5012, this));
    }

    private Category? _category13;

    public virtual Category? Category13
    {
        get => _category13;
        set => SetField(ref _category13, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category13Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category13, this);

    private int? _category14Id;

    [Column("cate14_id")]
    public int? Category14Id
    {
        get => _category14Id.GetValue(5013, this);
        set => SetField(ref _category14Id, value.ValueForSet(5013, this));
    }

    private Category? _category14;

    public virtual Category? Category14
    {
        get => _category14;
        set => SetField(ref _category14, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category14Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category14, this);

    private int? _category15Id;

    [Column("cate15_id")]
    public int? Category15Id
    {
        // Category15Id uses 4999 + 15 = 5014.
        get => _category15Id.GetValue(5014, this);
        set => SetField(ref _category15Id, value.ValueForSet(5014, this));
    }

    private Category? _category15;

    public virtual Category? Category15
    {
        get => _category15;
        set => SetField(ref _category15, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category15Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category15, this);

    private int? _category16Id;

    [Column("cate16_id")]
    public int? Category16Id
    {
        get => _category16Id.GetValue(5015, this);
        set => SetField(ref _category16Id, value.ValueForSet(5015, this));
    }

    private Category? _category16;

    public virtual Category? Category16
    {
        get => _category16;
        set => SetField(ref _category16, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category16Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category16, this);

    private int? _category17Id;

    [Column("cate17_id")]
    public int? Category17Id
    {
        get => _category17Id.GetValue(5016, this);
        set => SetField(ref _category17Id, value.ValueForSet(5016, this));
    }

    private Category? _category17;

    public virtual Category? Category17
    {
        get => _category17;
        set => SetField(ref _category17, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category17Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category17, this);

    private int? _category18Id;

    [Column("cate18_id")]
    public int? Category18Id
    {
        get => _category18Id.GetValue(5017, this);
        set => SetField(ref _category18Id, value.ValueForSet(5017, this));
    }

    private Category? _category18;

    public virtual Category? Category18
    {
        get => _category18;
        set => SetField(ref _category18, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category18Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category18, this);

    private int? _category19Id;

    [Column("cate19_id")]
    public int? Category19Id
    {
        get => _category19Id.GetValue(5018, this);
        set => SetField(ref _category19Id, value.ValueForSet(5018, this));
    }

    private Category? _category19;

    public virtual Category? Category19
    {
        get => _category19;
        set => SetField(ref _category19, value);
    }

    [NotMapped]
    public ObservableCollection<Category> Category19Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category19, this);

    private int? _category20Id;

    [Column("cate20_id")]
    public int? Category20Id
    {
        // Category20Id ends the category id range at 5019.
        get => _category20Id.GetValue(5019, this);
        set => SetField(ref _category20Id, value.ValueForSet(5019, this));
    }

    private Category? _category20;

    public virtual Category? Category20
    {
        get => _category20;
        set => SetField(ref _category20, value);
    }

    /// <summary>
    /// Last of the item sources. A further category slot would also need its own case in
    /// ChangeItemSourceBinding before views could refresh it.
    /// </summary>
    [NotMapped]
    public ObservableCollection<Category> Category20Items => CategoryUtils.GetComboBoxItems(InfoTypes.Q, CategoryNames.Category20, this);

    /// <summary>
    /// Backing field for Period1, which is written both through its own setter and from the Date1
    /// setter.
    /// </summary>
    private int? _period1;

    /// <summary>
    /// Period1 maps to column period1 and is the only period slot.
    /// </summary>
    [Column("period1")]
    public int? Period1
    {
        // Period1 uses 5020, the last number in the sequence and one past Category20Id.
        get => _period1.GetValue(5020, this);
        // A direct assignment here does not update Date1. The link runs only from Date1 to
        // Period1.
        set => SetField(ref _period1, value.ValueForSet(5020, this));
    }

    /// <summary>
    /// Context is public and can be set from anywhere. ChangeItemSourceBinding overwrites it on
    /// every call, including with null.
    /// </summary>
    public PrisarixEntities? Context { get; set; }

    /// <summary>
    /// Sets Context, then raises a change notice for exactly one CategoryNItems chosen by
    /// tgtCategory. A bound list then re-reads that property, and GetComboBoxItems runs again. Only
    /// the strings 1 through 20 select a property. Any other key, null included, updates Context
    /// and raises nothing.
    /// </summary>
    public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities? context)
    {
        // Any exception thrown inside the block is caught and discarded, including one raised by a
        // PropertyChanged handler during the notice. The caller gets no signal that the refresh
        // failed.
        try
        {
            // Context is assigned before the notice, so code run by the notice that reads Context
            // sees the new value. It also stays assigned if the notice throws.
            Context = context;
            // Matching is by exact string, so 1 matches but 01 and 21 do not.
            switch (tgtCategory)
            {
                // Key 1 refreshes Category1Items, and every case below follows the same pairing of
                // key to name index.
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
                // Two-digit keys start here, with 10 mapped to Category10Items.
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
                // Key 20 is the highest. Larger numbers match no case and raise no notice.
                case "20":
                    OnPropertyChanged(nameof(Category20Items));
                    break;
            }
        }
        catch (Exception)
        {
            // ignored
        }
    }

    /// <summary>
    /// Category1Order has no backing field. Each read computes it with GetCategoryOrder from the
    /// Category1Id getter value, the Category1 name and this instance. Nothing in this class
    /// announces a change to it.
    /// </summary>
    [NotMapped]
    public int? Category1Order => Category1Id.GetCategoryOrder(CategoryNames.Category1, this);

    /// <summary>
    /// Same pattern for the second category slot, using Category2Id and the Category2 name.
    /// </summary>
    [NotMapped]
    public int? Category2Order => Category2Id.GetCategoryOrder(CategoryNames.Category2, this);

    [NotMapped]
    public int? Category3Order => Category3Id.GetCategoryOrder(CategoryNames.Category3, this);

    [NotMapped]
    public int? Category4Order => Category4Id.GetCategoryOrder(CategoryNames.Category4, this);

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
    /// Last order property. Like the others, it reads through the getter of its id slot, so
    /// GetValue runs before GetCategoryOrder.
    /// </summary>
    [NotMapped]
    public int? Category20Order => Category20Id.GetCategoryOrder(CategoryNames.Category20, this);

    /// <summary>
    /// Type is fixed to InfoTypes.Q when the instance is created and has no setter. It matches the
    /// InfoTypes.Q passed to every GetComboBoxItems call above, and NotMapped keeps it out of the
    /// columns.
    /// </summary>
    [NotMapped] public InfoTypes Type { get; } = InfoTypes.Q;
}
