/*
 * Holds one stored record of kind M as a fixed grid of generic columns: 100 text, 20 decimal, 20
 * integer, 20 boolean, 20 date, 20 time and 20 category-id columns, plus one period column. Every
 * mapped scalar except Id reads its field through TermUtils.GetValue and writes through
 * TermUtils.ValueForSet, passing its own number, then stores with the inherited SetField. Unmapped
 * helpers (short texts, category lists, category orders) are recomputed on every read. Views
 * therefore see them change only through notifications raised here: the text setters, the Date1
 * setter (which also rewrites Period1 and Base.Date) and ChangeItemSourceBinding.
 */
#nullable enable

using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Prisarix.Core.Utils;

namespace Prisarix.Core.Entity;

/// <summary>
/// Entity class for kind M records. SetField, OnPropertyChanged, Base and CreatedAt are inherited
/// members, not declared here. Every setter below routes through SetField, and its boolean result
/// decides whether follow-up notifications or side effects run. Most getters return
/// TermUtils.GetValue of the stored field rather than the field itself, so the value handed out may
/// differ from what is stored. No constructor is declared, so each backing field starts at its type
/// default; _check is also set to false explicitly.
/// </summary>
public class InfoM : InfoBase, InfoInterface, Interface.ISystemProperty
{
    /// <summary>
    /// Type tag fixed at InfoTypes.M: a get-only auto-property set once when the object is created
    /// and never changed. NotMapped keeps it out of the column mapping, so it is neither loaded
    /// from nor saved to storage. The same InfoTypes.M value is passed to
    /// CategoryUtils.GetComboBoxItems by every CategoryNItems property further down, so the list
    /// helper and the type tag always name the same kind.
    /// </summary>
    [NotMapped]
    public InfoTypes Type { get; } = InfoTypes.M;

    /// <summary>
    /// In-memory flag only: NotMapped means it is never persisted. Unlike Check1 to Check20, its
    /// setter calls SetField directly with no TermUtils conversion in either direction, so reading
    /// it returns exactly the last value stored. Its name also differs from the mapped check
    /// columns only by the missing digit, so a binding path that drops the number binds to this
    /// unmapped flag instead of a column.
    /// </summary>
    [NotMapped]
    public bool Check { get => _check; set => SetField(ref _check, value); }
    /// <summary>
    /// Backing store for Check. The explicit false equals the bool default, so a new instance reads
    /// as unchecked until the setter runs.
    /// </summary>
    bool _check = false;

    /// <summary>
    /// Integer id column. Unlike every other mapped scalar here it is a plain auto-property: no
    /// TermUtils conversion, no number, and no SetField call. Assigning it therefore skips whatever
    /// SetField does on the other properties.
    /// </summary>
    [Column("id")]
    public int Id { get; set; }

    /// <summary>
    /// Text1 to Text100 share one shape. The getter gives the raw field, the property's number and
    /// this record to TermUtils.GetValue. The setter first converts the incoming value with
    /// TermUtils.ValueForSet using the same number, then stores that result through SetField. The
    /// numbers run consecutively, with TextN using 3599 + N: Text1 is 3600, Text2 is 3601 and
    /// Text100 is 3699. A copied property that kept its neighbour's number would send the wrong
    /// number to both helpers without any compile error.
    /// </summary>
    [Column("text1")]
    public string? Text1
    {
        // The field holds what ValueForSet returned, not necessarily what the caller assigned, and
        // GetValue runs again on the way out. So reading Text1 right after writing it need not
        // give back the assigned string. A null field is handed to GetValue like any other value;
        // what comes back for null is decided there.
        get => TermUtils.GetValue(_text1, 3600, this);
        // The order matters. The converted value is computed first, SetField stores it, and only
        // when SetField yields true is TextShort1 announced. TextShort1 has no field of its own
        // and is recomputed from Text1 on every read, so this notification is the only thing that
        // tells a bound view to fetch it again. When SetField yields false, Text1's own state is
        // left to SetField and no short-text notification follows.
        set { if (SetField(ref _text1, TermUtils.ValueForSet(value, 3600, this)) is true) { OnPropertyChanged(nameof (TextShort1)); } }
    }
    /// <summary>
    /// Raw storage for Text1. Within this class only the Text1 property touches it, so every value
    /// in it has already passed through ValueForSet with 3600.
    /// </summary>
    string? _text1;

    /// <summary>
    /// Same shape as Text1, one number higher: 3601 goes to both GetValue and ValueForSet, and a
    /// true result from SetField announces TextShort2.
    /// </summary>
    [Column("text2")]
    public string? Text2
    {
        get => TermUtils.GetValue(_text2, 3601, this);
        // Because nameof(TextShort2) is resolved at compile time, renaming TextShort2 without
        // updating this reference fails the build instead of silently stopping the refresh.
        set { if (SetField(ref _text2, TermUtils.ValueForSet(value, 3601, this)) is true) { OnPropertyChanged(nameof (TextShort2)); } }
    }
    string? _text2;

    [Column("text3")]
    public string? Text3
    {
        get => TermUtils.GetValue(_text3, 3602, this);
        set { if (SetField(ref _text3, TermUtils.ValueForSet(value, 3602, this)) is true) { OnPropertyChanged(nameof (TextShort3)); } }
    }
    string? _text3;

    [Column("text4")]
    public string? Text4
    {
        get => TermUtils.GetValue(_text4, 3603, this);
        set { if (SetField(ref _text4, TermUtils.ValueForSet(value, 3603, this)) is true) { OnPropertyChanged(nameof (TextShort4)); } }
    }
    string? _text4;

    [Column("text5")]
    public string? Text5
    {
        get => TermUtils.GetValue(_text5, 3604, this);
        set { if (SetField(ref _text5, TermUtils.ValueForSet(value, 3604, this)) is true) { OnPropertyChanged(nameof (TextShort5)); } }
    }
    string? _text5;

    [Column("text6")]
    public string? Text6
    {
        get => TermUtils.GetValue(_text6, 3605, this);
        set { if (SetField(ref _text6, TermUtils.ValueForSet(value, 3605, this)) is true) { OnPropertyChanged(nameof (TextShort6)); } }
    }
    string? _text6;

    [Column("text7")]
    public string? Text7
    {
        get => TermUtils.GetValue(_text7, 3606, this);
        set { if (SetField(ref _text7, TermUtils.ValueForSet(value, 3606, this)) is true) { OnPropertyChanged(nameof (TextShort7)); } }
    }
    string? _text7;

    [Column("text8")]
    public string? Text8
    {
        get => TermUtils.GetValue(_text8, 3607, this);
        set { if (SetField(ref _text8, TermUtils.ValueForSet(value, 3607, this)) is true) { OnPropertyChanged(nameof (TextShort8)); } }
    }
    string? _text8;

    [Column("text9")]
    public string? Text9
    {
        get => TermUtils.GetValue(_text9, 3608, this);
        set { if (SetField(ref _text9, TermUtils.ValueForSet(value, 3608, this)) is true) { OnPropertyChanged(nameof (TextShort9)); } }
    }
    string? _text9;

    [Column("text10")]
    public string? Text10
    {
        get => TermUtils.GetValue(_text10, 3609, this);
        // Worked number: Text10 uses 3599 + 10 = 3609 for reading and writing alike, and a
        // successful store announces TextShort10.
        set { if (SetField(ref _text10, TermUtils.ValueForSet(value, 3609, this)) is true) { OnPropertyChanged(nameof (TextShort10)); } }
    }
    /// <summary>
    /// Raw storage for Text10; written only by the Text10 setter, after ValueForSet with 3609.
    /// </summary>
    string? _text10;

    [Column("text11")]
    public string? Text11
    {
        get => TermUtils.GetValue(_text11, 3610, this);
        set { if (SetField(ref _text11, TermUtils.ValueForSet(value, 3610, this)) is true) { OnPropertyChanged(nameof (TextShort11)); } }
    }
    string? _text11;

    [Column("text12")]
    public string? Text12
    {
        get => TermUtils.GetValue(_text12, 3611, this);
        set { if (SetField(ref _text12, TermUtils.ValueForSet(value, 3611, this)) is true) { OnPropertyChanged(nameof (TextShort12)); } }
    }
    string? _text12;

    [Column("text13")]
    public string? Text13
    {
        get => TermUtils.GetValue(_text13, 3612, this);
        set { if (SetField(ref _text13, TermUtils.ValueForSet(value, 3612, this)) is true) { OnPropertyChanged(nameof (TextShort13)); } }
    }
    string? _text13;

    [Column("text14")]
    public string? Text14
    {
        get => TermUtils.GetValue(_text14, 3613, this);
        set { if (SetField(ref _text14, TermUtils.ValueForSet(value, 3613, this)) is true) { OnPropertyChanged(nameof (TextShort14)); } }
    }
    string? _text14;

    [Column("text15")]
    public string? Text15
    {
        get => TermUtils.GetValue(_text15, 3614, this);
        set { if (SetField(ref _text15, TermUtils.ValueForSet(value, 3614, this)) is true) { OnPropertyChanged(nameof (TextShort15)); } }
    }
    string? _text15;

    [Column("text16")]
    public string? Text16
    {
        get => TermUtils.GetValue(_text16, 3615, this);
        set { if (SetField(ref _text16, TermUtils.ValueForSet(value, 3615, this)) is true) { OnPropertyChanged(nameof (TextShort16)); } }
    }
    string? _text16;

    [Column("text17")]
    public string? Text17
    {
        get => TermUtils.GetValue(_text17, 3616, this);
        set { if (SetField(ref _text17, TermUtils.ValueForSet(value, 3616, this)) is true) { OnPropertyChanged(nameof (TextShort17)); } }
    }
    string? _text17;

    [Column("text18")]
    public string? Text18
    {
        get => TermUtils.GetValue(_text18, 3617, this);
        set { if (SetField(ref _text18, TermUtils.ValueForSet(value, 3617, this)) is true) { OnPropertyChanged(nameof (TextShort18)); } }
    }
    string? _text18;

    [Column("text19")]
    public string? Text19
    {
        get => TermUtils.GetValue(_text19, 3618, this);
        set { if (SetField(ref _text19, TermUtils.ValueForSet(value, 3618, this)) is true) { OnPropertyChanged(nameof (TextShort19)); } }
    }
    string? _text19;

    [Column("text20")]
    public string? Text20
    {
        get => TermUtils.GetValue(_text20, 3619, this);
        set { if (SetField(ref _text20, TermUtils.ValueForSet(value, 3619, this)) is true) { OnPropertyChanged(nameof (TextShort20)); } }
    }
    string? _text20;

    [Column("text21")]
    public string? Text21
    {
        get => TermUtils.GetValue(_text21, 3620, this);
        set { if (SetField(ref _text21, TermUtils.ValueForSet(value, 3620, this)) is true) { OnPropertyChanged(nameof (TextShort21)); } }
    }
    string? _text21;

    [Column("text22")]
    public string? Text22
    {
        get => TermUtils.GetValue(_text22, 3621, this);
        set { if (SetField(ref _text22, TermUtils.ValueForSet(value, 3621, this)) is true) { OnPropertyChanged(nameof (TextShort22)); } }
    }
    string? _text22;

    [Column("text23")]
    public string? Text23
    {
        get => TermUtils.GetValue(_text23, 3622, this);
        set { if (SetField(ref _text23, TermUtils.ValueForSet(value, 3622, this)) is true) { OnPropertyChanged(nameof (TextShort23)); } }
    }
    string? _text23;

    [Column("text24")]
    public string? Text24
    {
        get => TermUtils.GetValue(_text24, 3623, this);
        set { if (SetField(ref _text24, TermUtils.ValueForSet(value, 3623, this)) is true) { OnPropertyChanged(nameof (TextShort24)); } }
    }
    string? _text24;

    [Column("text25")]
    public string? Text25
    {
        get => TermUtils.GetValue(_text25, 3624, this);
        set { if (SetField(ref _text25, TermUtils.ValueForSet(value, 3624, this)) is true) { OnPropertyChanged(nameof (TextShort25)); } }
    }
    string? _text25;

    [Column("text26")]
    public string? Text26
    {
        get => TermUtils.GetValue(_text26, 3625, this);
        set { if (SetField(ref _text26, TermUtils.ValueForSet(value, 3625, this)) is true) { OnPropertyChanged(nameof (TextShort26)); } }
    }
    string? _text26;

    [Column("text27")]
    public string? Text27
    {
        get => TermUtils.GetValue(_text27, 3626, this);
        set { if (SetField(ref _text27, TermUtils.ValueForSet(value, 3626, this)) is true) { OnPropertyChanged(nameof (TextShort27)); } }
    }
    string? _text27;

    [Column("text28")]
    public string? Text28
    {
        get => TermUtils.GetValue(_text28, 3627, this);
        set { if (SetField(ref _text28, TermUtils.ValueForSet(value, 3627, this)) is true) { OnPropertyChanged(nameof (TextShort28)); } }
    }
    string? _text28;

    [Column("text29")]
    public string? Text29
    {
        get => TermUtils.GetValue(_text29, 3628, this);
        set { if (SetField(ref _text29, TermUtils.ValueForSet(value, 3628, this)) is true) { OnPropertyChanged(nameof (TextShort29)); } }
    }
    string? _text29;

    [Column("text30")]
    public string? Text30
    {
        get => TermUtils.GetValue(_text30, 3629, this);
        set { if (SetField(ref _text30, TermUtils.ValueForSet(value, 3629, this)) is true) { OnPropertyChanged(nameof (TextShort30)); } }
    }
    string? _text30;

    [Column("text31")]
    public string? Text31
    {
        get => TermUtils.GetValue(_text31, 3630, this);
        set { if (SetField(ref _text31, TermUtils.ValueForSet(value, 3630, this)) is true) { OnPropertyChanged(nameof (TextShort31)); } }
    }
    string? _text31;

    [Column("text32")]
    public string? Text32
    {
        get => TermUtils.GetValue(_text32, 3631, this);
        set { if (SetField(ref _text32, TermUtils.ValueForSet(value, 3631, this)) is true) { OnPropertyChanged(nameof (TextShort32)); } }
    }
    string? _text32;

    [Column("text33")]
    public string? Text33
    {
        get => TermUtils.GetValue(_text33, 3632, this);
        set { if (SetField(ref _text33, TermUtils.ValueForSet(value, 3632, this)) is true) { OnPropertyChanged(nameof (TextShort33)); } }
    }
    string? _text33;

    [Column("text34")]
    public string? Text34
    {
        get => TermUtils.GetValue(_text34, 3633, this);
        set { if (SetField(ref _text34, TermUtils.ValueForSet(value, 3633, this)) is true) { OnPropertyChanged(nameof (TextShort34)); } }
    }
    string? _text34;

    [Column("text35")]
    public string? Text35
    {
        get => TermUtils.GetValue(_text35, 3634, this);
        set { if (SetField(ref _text35, TermUtils.ValueForSet(value, 3634, this)) is true) { OnPropertyChanged(nameof (TextShort35)); } }
    }
    string? _text35;

    [Column("text36")]
    public string? Text36
    {
        get => TermUtils.GetValue(_text36, 3635, this);
        set { if (SetField(ref _text36, TermUtils.ValueForSet(value, 3635, this)) is true) { OnPropertyChanged(nameof (TextShort36)); } }
    }
    string? _text36;

    [Column("text37")]
    public string? Text37
    {
        get => TermUtils.GetValue(_text37, 3636, this);
        set { if (SetField(ref _text37, TermUtils.ValueForSet(value, 3636, this)) is true) { OnPropertyChanged(nameof (TextShort37)); } }
    }
    string? _text37;

    [Column("text38")]
    public string? Text38
    {
        get => TermUtils.GetValue(_text38, 3637, this);
        set { if (SetField(ref _text38, TermUtils.ValueForSet(value, 3637, this)) is true) { OnPropertyChanged(nameof (TextShort38)); } }
    }
    string? _text38;

    [Column("text39")]
    public string? Text39
    {
        get => TermUtils.GetValue(_text39, 3638, this);
        set { if (SetField(ref _text39, TermUtils.ValueForSet(value, 3638, this)) is true) { OnPropertyChanged(nameof (TextShort39)); } }
    }
    string? _text39;

    [Column("text40")]
    public string? Text40
    {
        get => TermUtils.GetValue(_text40, 3639, this);
        set { if (SetField(ref _text40, TermUtils.ValueForSet(value, 3639, this)) is true) { OnPropertyChanged(nameof (TextShort40)); } }
    }
    string? _text40;

    [Column("text41")]
    public string? Text41
    {
        get => TermUtils.GetValue(_text41, 3640, this);
        set { if (SetField(ref _text41, TermUtils.ValueForSet(value, 3640, this)) is true) { OnPropertyChanged(nameof (TextShort41)); } }
    }
    string? _text41;

    [Column("text42")]
    public string? Text42
    {
        get => TermUtils.GetValue(_text42, 3641, this);
        set { if (SetField(ref _text42, TermUtils.ValueForSet(value, 3641, this)) is true) { OnPropertyChanged(nameof (TextShort42)); } }
    }
    string? _text42;

    [Column("text43")]
    public string? Text43
    {
        get => TermUtils.GetValue(_text43, 3642, this);
        set { if (SetField(ref _text43, TermUtils.ValueForSet(value, 3642, this)) is true) { OnPropertyChanged(nameof (TextShort43)); } }
    }
    string? _text43;

    [Column("text44")]
    public string? Text44
    {
        get => TermUtils.GetValue(_text44, 3643, this);
        set { if (SetField(ref _text44, TermUtils.ValueForSet(value, 3643, this)) is true) { OnPropertyChanged(nameof (TextShort44)); } }
    }
    string? _text44;

    [Column("text45")]
    public string? Text45
    {
        get => TermUtils.GetValue(_text45, 3644, this);
        set { if (SetField(ref _text45, TermUtils.ValueForSet(value, 3644, this)) is true) { OnPropertyChanged(nameof (TextShort45)); } }
    }
    string? _text45;

    [Column("text46")]
    public string? Text46
    {
        get => TermUtils.GetValue(_text46, 3645, this);
        set { if (SetField(ref _text46, TermUtils.ValueForSet(value, 3645, this)) is true) { OnPropertyChanged(nameof (TextShort46)); } }
    }
    string? _text46;

    [Column("text47")]
    public string? Text47
    {
        get => TermUtils.GetValue(_text47, 3646, this);
        set { if (SetField(ref _text47, TermUtils.ValueForSet(value, 3646, this)) is true) { OnPropertyChanged(nameof (TextShort47)); } }
    }
    string? _text47;

    [Column("text48")]
    public string? Text48
    {
        get => TermUtils.GetValue(_text48, 3647, this);
        set { if (SetField(ref _text48, TermUtils.ValueForSet(value, 3647, this)) is true) { OnPropertyChanged(nameof (TextShort48)); } }
    }
    string? _text48;

    [Column("text49")]
    public string? Text49
    {
        get => TermUtils.GetValue(_text49, 3648, this);
        set { if (SetField(ref _text49, TermUtils.ValueForSet(value, 3648, this)) is true) { OnPropertyChanged(nameof (TextShort49)); } }
    }
    string? _text49;

    [Column("text50")]
    public string? Text50
    {
        get => TermUtils.GetValue(_text50, 3649, this);
        // Worked number: Text50 uses 3599 + 50 = 3649. The pairing between this setter and the
        // TextShort50 notification is one to one, like every other text slot.
        set { if (SetField(ref _text50, TermUtils.ValueForSet(value, 3649, this)) is true) { OnPropertyChanged(nameof (TextShort50)); } }
    }
    string? _text50;

    [Column("text51")]
    public string? Text51
    {
        get => TermUtils.GetValue(_text51, 3650, this);
        set { if (SetField(ref _text51, TermUtils.ValueForSet(value, 3650, this)) is true) { OnPropertyChanged(nameof (TextShort51)); } }
    }
    string? _text51;

    [Column("text52")]
    public string? Text52
    {
        get => TermUtils.GetValue(_text52, 3651, this);
        set { if (SetField(ref _text52, TermUtils.ValueForSet(value, 3651, this)) is true) { OnPropertyChanged(nameof (TextShort52)); } }
    }
    string? _text52;

    [Column("text53")]
    public string? Text53
    {
        get => TermUtils.GetValue(_text53, 3652, this);
        set { if (SetField(ref _text53, TermUtils.ValueForSet(value, 3652, this)) is true) { OnPropertyChanged(nameof (TextShort53)); } }
    }
    string? _text53;

    [Column("text54")]
    public string? Text54
    {
        get => TermUtils.GetValue(_text54, 3653, this);
        set { if (SetField(ref _text54, TermUtils.ValueForSet(value, 3653, this)) is true) { OnPropertyChanged(nameof (TextShort54)); } }
    }
    string? _text54;

    [Column("text55")]
    public string? Text55
    {
        get => TermUtils.GetValue(_text55, 3654, this);
        set { if (SetField(ref _text55, TermUtils.ValueForSet(value, 3654, this)) is true) { OnPropertyChanged(nameof (TextShort55)); } }
    }
    string? _text55;

    [Column("text56")]
    public string? Text56
    {
        get => TermUtils.GetValue(_text56, 3655, this);
        set { if (SetField(ref _text56, TermUtils.ValueForSet(value, 3655, this)) is true) { OnPropertyChanged(nameof (TextShort56)); } }
    }
    string? _text56;

    [Column("text57")]
    public string? Text57
    {
        get => TermUtils.GetValue(_text57, 3656, this);
        set { if (SetField(ref _text57, TermUtils.ValueForSet(value, 3656, this)) is true) { OnPropertyChanged(nameof (TextShort57)); } }
    }
    string? _text57;

    [Column("text58")]
    public string? Text58
    {
        get => TermUtils.GetValue(_text58, 3657, this);
        set { if (SetField(ref _text58, TermUtils.ValueForSet(value, 3657, this)) is true) { OnPropertyChanged(nameof (TextShort58)); } }
    }
    string? _text58;

    [Column("text59")]
    public string? Text59
    {
        get => TermUtils.GetValue(_text59, 3658, this);
        set { if (SetField(ref _text59, TermUtils.ValueForSet(value, 3658, this)) is true) { OnPropertyChanged(nameof (TextShort59)); } }
    }
    string? _text59;

    [Column("text60")]
    public string? Text60
    {
        get => TermUtils.GetValue(_text60, 3659, this);
        set { if (SetField(ref _text60, TermUtils.ValueForSet(value, 3659, this)) is true) { OnPropertyChanged(nameof (TextShort60)); } }
    }
    string? _text60;

    [Column("text61")]
    public string? Text61
    {
        get => TermUtils.GetValue(_text61, 3660, this);
        set { if (SetField(ref _text61, TermUtils.ValueForSet(value, 3660, this)) is true) { OnPropertyChanged(nameof (TextShort61)); } }
    }
    string? _text61;

    [Column("text62")]
    public string? Text62
    {
        get => TermUtils.GetValue(_text62, 3661, this);
        set { if (SetField(ref _text62, TermUtils.ValueForSet(value, 3661, this)) is true) { OnPropertyChanged(nameof (TextShort62)); } }
    }
    string? _text62;

    [Column("text63")]
    public string? Text63
    {
        get => TermUtils.GetValue(_text63, 3662, this);
        set { if (SetField(ref _text63, TermUtils.ValueForSet(value, 3662, this)) is true) { OnPropertyChanged(nameof (TextShort63)); } }
    }
    string? _text63;

    [Column("text64")]
    public string? Text64
    {
        get => TermUtils.GetValue(_text64, 3663, this);
        set { if (SetField(ref _text64, TermUtils.ValueForSet(value, 3663, this)) is true) { OnPropertyChanged(nameof (TextShort64)); } }
    }
    string? _text64;

    [Column("text65")]
    public string? Text65
    {
        get => TermUtils.GetValue(_text65, 3664, this);
        set { if (SetField(ref _text65, TermUtils.ValueForSet(value, 3664, this)) is true) { OnPropertyChanged(nameof (TextShort65)); } }
    }
    string? _text65;

    [Column("text66")]
    public string? Text66
    {
        get => TermUtils.GetValue(_text66, 3665, this);
        set { if (SetField(ref _text66, TermUtils.ValueForSet(value, 3665, this)) is true) { OnPropertyChanged(nameof (TextShort66)); } }
    }
    string? _text66;

    [Column("text67")]
    public string? Text67
    {
        get => TermUtils.GetValue(_text67, 3666, this);
        set { if (SetField(ref _text67, TermUtils.ValueForSet(value, 3666, this)) is true) { OnPropertyChanged(nameof (TextShort67)); } }
    }
    string? _text67;

    [Column("text68")]
    public string? Text68
    {
        get => TermUtils.GetValue(_text68, 3667, this);
        set { if (SetField(ref _text68, TermUtils.ValueForSet(value, 3667, this)) is true) { OnPropertyChanged(nameof (TextShort68)); } }
    }
    string? _text68;

    [Column("text69")]
    public string? Text69
    {
        get => TermUtils.GetValue(_text69, 3668, this);
        set { if (SetField(ref _text69, TermUtils.ValueForSet(value, 3668, this)) is true) { OnPropertyChanged(nameof (TextShort69)); } }
    }
    string? _text69;

    [Column("text70")]
    public string? Text70
    {
        get => TermUtils.GetValue(_text70, 3669, this);
        set { if (SetField(ref _text70, TermUtils.ValueForSet(value, 3669, this)) is true) { OnPropertyChanged(nameof (TextShort70)); } }
    }
    string? _text70;

    [Column("text71")]
    public string? Text71
    {
        get => TermUtils.GetValue(_text71, 3670, this);
        set { if (SetField(ref _text71, TermUtils.ValueForSet(value, 3670, this)) is true) { OnPropertyChanged(nameof (TextShort71)); } }
    }
    string? _text71;

    [Column("text72")]
    public string? Text72
    {
        get => TermUtils.GetValue(_text72, 3671, this);
        set { if (SetField(ref _text72, TermUtils.ValueForSet(value, 3671, this)) is true) { OnPropertyChanged(nameof (TextShort72)); } }
    }
    string? _text72;

    [Column("text73")]
    public string? Text73
    {
        get => TermUtils.GetValue(_text73, 3672, this);
        set { if (SetField(ref _text73, TermUtils.ValueForSet(value, 3672, this)) is true) { OnPropertyChanged(nameof (TextShort73)); } }
    }
    string? _text73;

    [Column("text74")]
    public string? Text74
    {
        get => TermUtils.GetValue(_text74, 3673, this);
        set { if (SetField(ref _text74, TermUtils.ValueForSet(value, 3673, this)) is true) { OnPropertyChanged(nameof (TextShort74)); } }
    }
    string? _text74;

    [Column("text75")]
    public string? Text75
    {
        get => TermUtils.GetValue(_text75, 3674, this);
        set { if (SetField(ref _text75, TermUtils.ValueForSet(value, 3674, this)) is true) { OnPropertyChanged(nameof (TextShort75)); } }
    }
    string? _text75;

    [Column("text76")]
    public string? Text76
    {
        get => TermUtils.GetValue(_text76, 3675, this);
        set { if (SetField(ref _text76, TermUtils.ValueForSet(value, 3675, this)) is true) { OnPropertyChanged(nameof (TextShort76)); } }
    }
    string? _text76;

    [Column("text77")]
    public string? Text77
    {
        get => TermUtils.GetValue(_text77, 3676, this);
        set { if (SetField(ref _text77, TermUtils.ValueForSet(value, 3676, this)) is true) { OnPropertyChanged(nameof (TextShort77)); } }
    }
    string? _text77;

    [Column("text78")]
    public string? Text78
    {
        get => TermUtils.GetValue(_text78, 3677, this);
        set { if (SetField(ref _text78, TermUtils.ValueForSet(value, 3677, this)) is true) { OnPropertyChanged(nameof (TextShort78)); } }
    }
    string? _text78;

    [Column("text79")]
    public string? Text79
    {
        get => TermUtils.GetValue(_text79, 3678, this);
        set { if (SetField(ref _text79, TermUtils.ValueForSet(value, 3678, this)) is true) { OnPropertyChanged(nameof (TextShort79)); } }
    }
    string? _text79;

    [Column("text80")]
    public string? Text80
    {
        get => TermUtils.GetValue(_text80, 3679, this);
        set { if (SetField(ref _text80, TermUtils.ValueForSet(value, 3679, this)) is true) { OnPropertyChanged(nameof (TextShort80)); } }
    }
    string? _text80;

    [Column("text81")]
    public string? Text81
    {
        get => TermUtils.GetValue(_text81, 3680, this);
        set { if (SetField(ref _text81, TermUtils.ValueForSet(value, 3680, this)) is true) { OnPropertyChanged(nameof (TextShort81)); } }
    }
    string? _text81;

    [Column("text82")]
    public string? Text82
    {
        get => TermUtils.GetValue(_text82, 3681, this);
        set { if (SetField(ref _text82, TermUtils.ValueForSet(value, 3681, this)) is true) { OnPropertyChanged(nameof (TextShort82)); } }
    }
    string? _text82;

    [Column("text83")]
    public string? Text83
    {
        get => TermUtils.GetValue(_text83, 3682, this);
        set { if (SetField(ref _text83, TermUtils.ValueForSet(value, 3682, this)) is true) { OnPropertyChanged(nameof (TextShort83)); } }
    }
    string? _text83;

    [Column("text84")]
    public string? Text84
    {
        get => TermUtils.GetValue(_text84, 3683, this);
        set { if (SetField(ref _text84, TermUtils.ValueForSet(value, 3683, this)) is true) { OnPropertyChanged(nameof (TextShort84)); } }
    }
    string? _text84;

    [Column("text85")]
    public string? Text85
    {
        get => TermUtils.GetValue(_text85, 3684, this);
        set { if (SetField(ref _text85, TermUtils.ValueForSet(value, 3684, this)) is true) { OnPropertyChanged(nameof (TextShort85)); } }
    }
    string? _text85;

    [Column("text86")]
    public string? Text86
    {
        get => TermUtils.GetValue(_text86, 3685, this);
        set { if (SetField(ref _text86, TermUtils.ValueForSet(value, 3685, this)) is true) { OnPropertyChanged(nameof (TextShort86)); } }
    }
    string? _text86;

    [Column("text87")]
    public string? Text87
    {
        get => TermUtils.GetValue(_text87, 3686, this);
        set { if (SetField(ref _text87, TermUtils.ValueForSet(value, 3686, this)) is true) { OnPropertyChanged(nameof (TextShort87)); } }
    }
    string? _text87;

    [Column("text88")]
    public string? Text88
    {
        get => TermUtils.GetValue(_text88, 3687, this);
        set { if (SetField(ref _text88, TermUtils.ValueForSet(value, 3687, this)) is true) { OnPropertyChanged(nameof (TextShort88)); } }
    }
    string? _text88;

    [Column("text89")]
    public string? Text89
    {
        get => TermUtils.GetValue(_text89, 3688, this);
        set { if (SetField(ref _text89, TermUtils.ValueForSet(value, 3688, this)) is true) { OnPropertyChanged(nameof (TextShort89)); } }
    }
    string? _text89;

    [Column("text90")]
    public string? Text90
    {
        get => TermUtils.GetValue(_text90, 3689, this);
        set { if (SetField(ref _text90, TermUtils.ValueForSet(value, 3689, this)) is true) { OnPropertyChanged(nameof (TextShort90)); } }
    }
    string? _text90;

    [Column("text91")]
    public string? Text91
    {
        get => TermUtils.GetValue(_text91, 3690, this);
        set { if (SetField(ref _text91, TermUtils.ValueForSet(value, 3690, this)) is true) { OnPropertyChanged(nameof (TextShort91)); } }
    }
    string? _text91;

    [Column("text92")]
    public string? Text92
    {
        get => TermUtils.GetValue(_text92, 3691, this);
        set { if (SetField(ref _text92, TermUtils.ValueForSet(value, 3691, this)) is true) { OnPropertyChanged(nameof (TextShort92)); } }
    }
    string? _text92;

    [Column("text93")]
    public string? Text93
    {
        get => TermUtils.GetValue(_text93, 3692, this);
        set { if (SetField(ref _text93, TermUtils.ValueForSet(value, 3692, this)) is true) { OnPropertyChanged(nameof (TextShort93)); } }
    }
    string? _text93;

    [Column("text94")]
    public string? Text94
    {
        get => TermUtils.GetValue(_text94, 3693, this);
        set { if (SetField(ref _text94, TermUtils.ValueForSet(value, 3693, this)) is true) { OnPropertyChanged(nameof (TextShort94)); } }
    }
    string? _text94;

    [Column("text95")]
    public string? Text95
    {
        get => TermUtils.GetValue(_text95, 3694, this);
        set { if (SetField(ref _text95, TermUtils.ValueForSet(value, 3694, this)) is true) { OnPropertyChanged(nameof (TextShort95)); } }
    }
    string? _text95;

    [Column("text96")]
    public string? Text96
    {
        get => TermUtils.GetValue(_text96, 3695, this);
        set { if (SetField(ref _text96, TermUtils.ValueForSet(value, 3695, this)) is true) { OnPropertyChanged(nameof (TextShort96)); } }
    }
    string? _text96;

    [Column("text97")]
    public string? Text97
    {
        get => TermUtils.GetValue(_text97, 3696, this);
        set { if (SetField(ref _text97, TermUtils.ValueForSet(value, 3696, this)) is true) { OnPropertyChanged(nameof (TextShort97)); } }
    }
    string? _text97;

    [Column("text98")]
    public string? Text98
    {
        get => TermUtils.GetValue(_text98, 3697, this);
        set { if (SetField(ref _text98, TermUtils.ValueForSet(value, 3697, this)) is true) { OnPropertyChanged(nameof (TextShort98)); } }
    }
    string? _text98;

    [Column("text99")]
    public string? Text99
    {
        get => TermUtils.GetValue(_text99, 3698, this);
        set { if (SetField(ref _text99, TermUtils.ValueForSet(value, 3698, this)) is true) { OnPropertyChanged(nameof (TextShort99)); } }
    }
    string? _text99;

    [Column("text100")]
    public string? Text100
    {
        get => TermUtils.GetValue(_text100, 3699, this);
        // Last text slot: Text100 uses 3699, the top of the text range. Num1 continues the
        // sequence at 3700, so the text, decimal, integer, check, date, time, category and period
        // fields together use the unbroken run 3600 to 3820, with each number appearing once.
        set { if (SetField(ref _text100, TermUtils.ValueForSet(value, 3699, this)) is true) { OnPropertyChanged(nameof (TextShort100)); } }
    }
    /// <summary>
    /// Raw storage for Text100. As with the other text fields, nothing in this class writes it
    /// except its property setter.
    /// </summary>
    string? _text100;



    /// <summary>
    /// TextShort1 to TextShort100 are read-only, unmapped views of the matching TextN. Each read
    /// calls TermUtils.GetTextShort on the property Text1, which is the GetValue result, not the
    /// raw field, so GetValue's conversion is applied before shortening. Nothing is cached: the
    /// helper runs on every read, and a bound view re-reads only when the Text1 setter announces
    /// TextShort1 after SetField yields true.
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
    /// Last short-text view. Its only notification comes from the Text100 setter through nameof,
    /// which ties the two names together at compile time.
    /// </summary>
    [NotMapped]
    public string? TextShort100 => TermUtils.GetTextShort(Text100);



    /// <summary>
    /// Num1 to Num20 are nullable decimal columns built like the text fields but with no follow-up
    /// notification. NumN uses 3699 + N, so Num1 is 3700 and Num20 is 3719. Null remains a storable
    /// value, so an empty column and zero stay distinct in the field itself; what the getter makes
    /// of null is up to GetValue.
    /// </summary>
    [Column("num1")]
    public decimal? Num1
    {
        get => TermUtils.GetValue(_num1, 3700, this);
        // An expression-bodied setter: SetField's result is discarded, because no other property
        // is derived from Num1 in this class, unlike Text1 and Date1.
        set => SetField(ref _num1, TermUtils.ValueForSet(value, 3700, this));
    }
    /// <summary>
    /// Raw storage for Num1; it holds only values that have passed through ValueForSet with 3700.
    /// </summary>
    decimal? _num1;

    [Column("num2")]
    public decimal? Num2
    {
        get => TermUtils.GetValue(_num2, 3701, this);
        set => SetField(ref _num2, TermUtils.ValueForSet(value, 3701, this));
    }
    decimal? _num2;

    [Column("num3")]
    public decimal? Num3
    {
        get => TermUtils.GetValue(_num3, 3702, this);
        set => SetField(ref _num3, TermUtils.ValueForSet(value, 3702, this));
    }
    decimal? _num3;

    [Column("num4")]
    public decimal? Num4
    {
        get => TermUtils.GetValue(_num4, 3703, this);
        set => SetField(ref _num4, TermUtils.ValueForSet(value, 3703, this));
    }
    decimal? _num4;

    [Column("num5")]
    public decimal? Num5
    {
        get => TermUtils.GetValue(_num5, 3704, this);
        set => SetField(ref _num5, TermUtils.ValueForSet(value, 3704, this));
    }
    decimal? _num5;

    [Column("num6")]
    public decimal? Num6
    {
        get => TermUtils.GetValue(_num6, 3705, this);
        set => SetField(ref _num6, TermUtils.ValueForSet(value, 3705, this));
    }
    decimal? _num6;

    [Column("num7")]
    public decimal? Num7
    {
        get => TermUtils.GetValue(_num7, 3706, this);
        set => SetField(ref _num7, TermUtils.ValueForSet(value, 3706, this));
    }
    decimal? _num7;

    [Column("num8")]
    public decimal? Num8
    {
        get => TermUtils.GetValue(_num8, 3707, this);
        set => SetField(ref _num8, TermUtils.ValueForSet(value, 3707, this));
    }
    decimal? _num8;

    [Column("num9")]
    public decimal? Num9
    {
        get => TermUtils.GetValue(_num9, 3708, this);
        set => SetField(ref _num9, TermUtils.ValueForSet(value, 3708, this));
    }
    decimal? _num9;

    [Column("num10")]
    public decimal? Num10
    {
        get => TermUtils.GetValue(_num10, 3709, this);
        // Worked number: Num10 uses 3699 + 10 = 3709 in both getter and setter.
        set => SetField(ref _num10, TermUtils.ValueForSet(value, 3709, this));
    }
    decimal? _num10;

    [Column("num11")]
    public decimal? Num11
    {
        get => TermUtils.GetValue(_num11, 3710, this);
        set => SetField(ref _num11, TermUtils.ValueForSet(value, 3710, this));
    }
    decimal? _num11;

    [Column("num12")]
    public decimal? Num12
    {
        get => TermUtils.GetValue(_num12, 3711, this);
        set => SetField(ref _num12, TermUtils.ValueForSet(value, 3711, this));
    }
    decimal? _num12;

    [Column("num13")]
    public decimal? Num13
    {
        get => TermUtils.GetValue(_num13, 3712, this);
        set => SetField(ref _num13, TermUtils.ValueForSet(value, 3712, this));
    }
    decimal? _num13;

    [Column("num14")]
    public decimal? Num14
    {
        get => TermUtils.GetValue(_num14, 3713, this);
        set => SetField(ref _num14, TermUtils.ValueForSet(value, 3713, this));
    }
    decimal? _num14;

    [Column("num15")]
    public decimal? Num15
    {
        get => TermUtils.GetValue(_num15, 3714, this);
        set => SetField(ref _num15, TermUtils.ValueForSet(value, 3714, this));
    }
    decimal? _num15;

    [Column("num16")]
    public decimal? Num16
    {
        get => TermUtils.GetValue(_num16, 3715, this);
        set => SetField(ref _num16, TermUtils.ValueForSet(value, 3715, this));
    }
    decimal? _num16;

    [Column("num17")]
    public decimal? Num17
    {
        get => TermUtils.GetValue(_num17, 3716, this);
        set => SetField(ref _num17, TermUtils.ValueForSet(value, 3716, this));
    }
    decimal? _num17;

    [Column("num18")]
    public decimal? Num18
    {
        get => TermUtils.GetValue(_num18, 3717, this);
        set => SetField(ref _num18, TermUtils.ValueForSet(value, 3717, this));
    }
    decimal? _num18;

    [Column("num19")]
    public decimal? Num19
    {
        get => TermUtils.GetValue(_num19, 3718, this);
        set => SetField(ref _num19, TermUtils.ValueForSet(value, 3718, this));
    }
    decimal? _num19;

    [Column("num20")]
    public decimal? Num20
    {
        get => TermUtils.GetValue(_num20, 3719, this);
        // Last decimal slot, 3719; Int1 continues at 3720.
        set => SetField(ref _num20, TermUtils.ValueForSet(value, 3719, this));
    }
    decimal? _num20;



    /// <summary>
    /// Int1 to Int20 are nullable integer columns with the same plain shape as the decimals. IntN
    /// uses 3719 + N, so Int1 is 3720 and Int20 is 3739. Setters discard SetField's result, and no
    /// other member is notified when they change.
    /// </summary>
    [Column("int1")]
    public int? Int1
    {
        get => TermUtils.GetValue(_int1, 3720, this);
        set => SetField(ref _int1, TermUtils.ValueForSet(value, 3720, this));
    }
    /// <summary>
    /// Raw storage for Int1; null until a value has been set.
    /// </summary>
    int? _int1;

    [Column("int2")]
    public int? Int2
    {
        get => TermUtils.GetValue(_int2, 3721, this);
        set => SetField(ref _int2, TermUtils.ValueForSet(value, 3721, this));
    }
    int? _int2;

    [Column("int3")]
    public int? Int3
    {
        get => TermUtils.GetValue(_int3, 3722, this);
        set => SetField(ref _int3, TermUtils.ValueForSet(value, 3722, this));
    }
    int? _int3;

    [Column("int4")]
    public int? Int4
    {
        get => TermUtils.GetValue(_int4, 3723, this);
        set => SetField(ref _int4, TermUtils.ValueForSet(value, 3723, this));
    }
    int? _int4;

    [Column("int5")]
    public int? Int5
    {
        get => TermUtils.GetValue(_int5, 3724, this);
        set => SetField(ref _int5, TermUtils.ValueForSet(value, 3724, this));
    }
    int? _int5;

    [Column("int6")]
    public int? Int6
    {
        get => TermUtils.GetValue(_int6, 3725, this);
        set => SetField(ref _int6, TermUtils.ValueForSet(value, 3725, this));
    }
    int? _int6;

    [Column("int7")]
    public int? Int7
    {
        get => TermUtils.GetValue(_int7, 3726, this);
        set => SetField(ref _int7, TermUtils.ValueForSet(value, 3726, this));
    }
    int? _int7;

    [Column("int8")]
    public int? Int8
    {
        get => TermUtils.GetValue(_int8, 3727, this);
        set => SetField(ref _int8, TermUtils.ValueForSet(value, 3727, this));
    }
    int? _int8;

    [Column("int9")]
    public int? Int9
    {
        get => TermUtils.GetValue(_int9, 3728, this);
        set => SetField(ref _int9, TermUtils.ValueForSet(value, 3728, this));
    }
    int? _int9;

    [Column("int10")]
    public int? Int10
    {
        // Worked number: Int10 uses 3719 + 10 = 3729.
        get => TermUtils.GetValue(_int10, 3729, this);
        set => SetField(ref _int10, TermUtils.ValueForSet(value, 3729, this));
    }
    int? _int10;

    [Column("int11")]
    public int? Int11
    {
        get => TermUtils.GetValue(_int11, 3730, this);
        set => SetField(ref _int11, TermUtils.ValueForSet(value, 3730, this));
    }
    int? _int11;

    [Column("int12")]
    public int? Int12
    {
        get => TermUtils.GetValue(_int12, 3731, this);
        set => SetField(ref _int12, TermUtils.ValueForSet(value, 3731, this));
    }
    int? _int12;

    [Column("int13")]
    public int? Int13
    {
        get => TermUtils.GetValue(_int13, 3732, this);
        set => SetField(ref _int13, TermUtils.ValueForSet(value, 3732, this));
    }
    int? _int13;

    [Column("int14")]
    public int? Int14
    {
        get => TermUtils.GetValue(_int14, 3733, this);
        set => SetField(ref _int14, TermUtils.ValueForSet(value, 3733, this));
    }
    int? _int14;

    [Column("int15")]
    public int? Int15
    {
        get => TermUtils.GetValue(_int15, 3734, this);
        set => SetField(ref _int15, TermUtils.ValueForSet(value, 3734, this));
    }
    int? _int15;

    [Column("int16")]
    public int? Int16
    {
        get => TermUtils.GetValue(_int16, 3735, this);
        set => SetField(ref _int16, TermUtils.ValueForSet(value, 3735, this));
    }
    int? _int16;

    [Column("int17")]
    public int? Int17
    {
        get => TermUtils.GetValue(_int17, 3736, this);
        set => SetField(ref _int17, TermUtils.ValueForSet(value, 3736, this));
    }
    int? _int17;

    [Column("int18")]
    public int? Int18
    {
        get => TermUtils.GetValue(_int18, 3737, this);
        set => SetField(ref _int18, TermUtils.ValueForSet(value, 3737, this));
    }
    int? _int18;

    [Column("int19")]
    public int? Int19
    {
        get => TermUtils.GetValue(_int19, 3738, this);
        set => SetField(ref _int19, TermUtils.ValueForSet(value, 3738, this));
    }
    int? _int19;

    [Column("int20")]
    public int? Int20
    {
        get => TermUtils.GetValue(_int20, 3739, this);
        set => SetField(ref _int20, TermUtils.ValueForSet(value, 3739, this));
    }
    int? _int20;



    /// <summary>
    /// Check1 to Check20 are mapped, non-nullable boolean columns. CheckN uses 3739 + N, so Check1
    /// is 3740 and Check20 is 3759. Because the field cannot be null, a new record holds false in
    /// each until it is set. GetValue and ValueForSet receive a plain bool here rather than a
    /// nullable value. These share only the name stem with the unmapped Check flag near the top.
    /// </summary>
    [Column("check1")]
    public bool Check1
    {
        get => TermUtils.GetValue(_check1, 3740, this);
        set => SetField(ref _check1, TermUtils.ValueForSet(value, 3740, this));
    }
    /// <summary>
    /// Raw storage for Check1; starts false by the bool default.
    /// </summary>
    bool _check1;

    [Column("check2")]
    public bool Check2
    {
        get => TermUtils.GetValue(_check2, 3741, this);
        set => SetField(ref _check2, TermUtils.ValueForSet(value, 3741, this));
    }
    bool _check2;

    [Column("check3")]
    public bool Check3
    {
        get => TermUtils.GetValue(_check3, 3742, this);
        set => SetField(ref _check3, TermUtils.ValueForSet(value, 3742, this));
    }
    bool _check3;

    [Column("check4")]
    public bool Check4
    {
        get => TermUtils.GetValue(_check4, 3743, this);
        set => SetField(ref _check4, TermUtils.ValueForSet(value, 3743, this));
    }
    bool _check4;

    [Column("check5")]
    public bool Check5
    {
        get => TermUtils.GetValue(_check5, 3744, this);
        set => SetField(ref _check5, TermUtils.ValueForSet(value, 3744, this));
    }
    bool _check5;

    [Column("check6")]
    public bool Check6
    {
        get => TermUtils.GetValue(_check6, 3745, this);
        set => SetField(ref _check6, TermUtils.ValueForSet(value, 3745, this));
    }
    bool _check6;

    [Column("check7")]
    public bool Check7
    {
        get => TermUtils.GetValue(_check7, 3746, this);
        set => SetField(ref _check7, TermUtils.ValueForSet(value, 3746, this));
    }
    bool _check7;

    [Column("check8")]
    public bool Check8
    {
        get => TermUtils.GetValue(_check8, 3747, this);
        set => SetField(ref _check8, TermUtils.ValueForSet(value, 3747, this));
    }
    bool _check8;

    [Column("check9")]
    public bool Check9
    {
        get => TermUtils.GetValue(_check9, 3748, this);
        set => SetField(ref _check9, TermUtils.ValueForSet(value, 3748, this));
    }
    bool _check9;

    [Column("check10")]
    public bool Check10
    {
        get => TermUtils.GetValue(_check10, 3749, this);
        // Worked number: Check10 uses 3739 + 10 = 3749.
        set => SetField(ref _check10, TermUtils.ValueForSet(value, 3749, this));
    }
    bool _check10;

    [Column("check11")]
    public bool Check11
    {
        get => TermUtils.GetValue(_check11, 3750, this);
        set => SetField(ref _check11, TermUtils.ValueForSet(value, 3750, this));
    }
    bool _check11;

    [Column("check12")]
    public bool Check12
    {
        get => TermUtils.GetValue(_check12, 3751, this);
        set => SetField(ref _check12, TermUtils.ValueForSet(value, 3751, this));
    }
    bool _check12;

    [Column("check13")]
    public bool Check13
    {
        get => TermUtils.GetValue(_check13, 3752, this);
        set => SetField(ref _check13, TermUtils.ValueForSet(value, 3752, this));
    }
    bool _check13;

    [Column("check14")]
    public bool Check14
    {
        get => TermUtils.GetValue(_check14, 3753, this);
        set => SetField(ref _check14, TermUtils.ValueForSet(value, 3753, this));
    }
    bool _check14;

    [Column("check15")]
    public bool Check15
    {
        get => TermUtils.GetValue(_check15, 3754, this);
        set => SetField(ref _check15, TermUtils.ValueForSet(value, 3754, this));
    }
    bool _check15;

    [Column("check16")]
    public bool Check16
    {
        get => TermUtils.GetValue(_check16, 3755, this);
        set => SetField(ref _check16, TermUtils.ValueForSet(value, 3755, this));
    }
    bool _check16;

    [Column("check17")]
    public bool Check17
    {
        get => TermUtils.GetValue(_check17, 3756, this);
        set => SetField(ref _check17, TermUtils.ValueForSet(value, 3756, this));
    }
    bool _check17;

    [Column("check18")]
    public bool Check18
    {
        get => TermUtils.GetValue(_check18, 3757, this);
        set => SetField(ref _check18, TermUtils.ValueForSet(value, 3757, this));
    }
    bool _check18;

    [Column("check19")]
    public bool Check19
    {
        get => TermUtils.GetValue(_check19, 3758, this);
        set => SetField(ref _check19, TermUtils.ValueForSet(value, 3758, this));
    }
    bool _check19;

    [Column("check20")]
    public bool Check20
    {
        get => TermUtils.GetValue(_check20, 3759, this);
        set => SetField(ref _check20, TermUtils.ValueForSet(value, 3759, this));
    }
    bool _check20;



    /// <summary>
    /// Date1 is the only field whose change spreads to other state. It goes through the usual
    /// ValueForSet and SetField sequence with 3760, and a true result then recomputes Period1 and
    /// rewrites Base.Date. Date2 to Date20 have no such side effects.
    /// </summary>
    [Column("date1")]
    public DateTime? Date1
    {
        // Reading goes through GetValue like every other date, but the side effects in the setter
        // use the raw field, not this getter.
        get => TermUtils.GetValue(_date1, 3760, this);
        set
        {
            // The follow-up steps run only when SetField yields true. When it yields false,
            // Period1 and Base.Date are left untouched, so they keep matching the last date that
            // was actually stored.
            if (SetField(ref _date1, TermUtils.ValueForSet(value, 3760, this)) is true)
            {
                // Period1 is derived from the stored field _date1, which holds the value after
                // ValueForSet, so GetValue's conversion is not applied here. A null date gives a
                // null Period1; otherwise DateUtils.GetPeriod computes the value from the date.
                // The assignment goes through Period1's own setter, so the result is converted
                // again with 3820 before it is stored.
                Period1 = _date1 is not null ? DateUtils.GetPeriod((DateTime)_date1) : null;
                // Skipped entirely when Base is null, in which case only Period1 changes.
                // Otherwise Base.Date receives the stored Date1, or CreatedAt when Date1 is null.
                // For example, clearing Date1 on a record writes its CreatedAt into Base.Date.
                // Period1 is assigned first, so by the time Base.Date changes, Period1 already
                // reflects the new date.
                if (Base is not null) { Base.Date = _date1 is not null ? (DateTime)_date1 : CreatedAt; }
            }
        }
    }
    /// <summary>
    /// Raw storage for Date1; its changes, not the getter's result, drive Period1 and Base.Date.
    /// </summary>
    DateTime? _date1;

    /// <summary>
    /// Date2 to Date20 follow the plain shape, with DateN using 3759 + N: Date2 is 3761 and Date20
    /// is 3779. Their setters discard SetField's result and update neither Period1 nor Base.
    /// </summary>
    [Column("date2")]
    public DateTime? Date2
    {
        get => TermUtils.GetValue(_date2, 3761, this);
        set => SetField(ref _date2, TermUtils.ValueForSet(value, 3761, this));
    }
    DateTime? _date2;

    [Column("date3")]
    public DateTime? Date3
    {
        get => TermUtils.GetValue(_date3, 3762, this);
        set => SetField(ref _date3, TermUtils.ValueForSet(value, 3762, this));
    }
    DateTime? _date3;

    [Column("date4")]
    public DateTime? Date4
    {
        get => TermUtils.GetValue(_date4, 3763, this);
        set => SetField(ref _date4, TermUtils.ValueForSet(value, 3763, this));
    }
    DateTime? _date4;

    [Column("date5")]
    public DateTime? Date5
    {
        get => TermUtils.GetValue(_date5, 3764, this);
        set => SetField(ref _date5, TermUtils.ValueForSet(value, 3764, this));
    }
    DateTime? _date5;

    [Column("date6")]
    public DateTime? Date6
    {
        get => TermUtils.GetValue(_date6, 3765, this);
        set => SetField(ref _date6, TermUtils.ValueForSet(value, 3765, this));
    }
    DateTime? _date6;

    [Column("date7")]
    public DateTime? Date7
    {
        get => TermUtils.GetValue(_date7, 3766, this);
        set => SetField(ref _date7, TermUtils.ValueForSet(value, 3766, this));
    }
    DateTime? _date7;

    [Column("date8")]
    public DateTime? Date8
    {
        get => TermUtils.GetValue(_date8, 3767, this);
        set => SetField(ref _date8, TermUtils.ValueForSet(value, 3767, this));
    }
    DateTime? _date8;

    [Column("date9")]
    public DateTime? Date9
    {
        get => TermUtils.GetValue(_date9, 3768, this);
        set => SetField(ref _date9, TermUtils.ValueForSet(value, 3768, this));
    }
    DateTime? _date9;

    [Column("date10")]
    public DateTime? Date10
    {
        get => TermUtils.GetValue(_date10, 3769, this);
        set => SetField(ref _date10, TermUtils.ValueForSet(value, 3769, this));
    }
    DateTime? _date10;

    [Column("date11")]
    public DateTime? Date11
    {
        get => TermUtils.GetValue(_date11, 3770, this);
        set => SetField(ref _date11, TermUtils.ValueForSet(value, 3770, this));
    }
    DateTime? _date11;

    [Column("date12")]
    public DateTime? Date12
    {
        get => TermUtils.GetValue(_date12, 3771, this);
        set => SetField(ref _date12, TermUtils.ValueForSet(value, 3771, this));
    }
    DateTime? _date12;

    [Column("date13")]
    public DateTime? Date13
    {
        get => TermUtils.GetValue(_date13, 3772, this);
        set => SetField(ref _date13, TermUtils.ValueForSet(value, 3772, this));
    }
    DateTime? _date13;

    [Column("date14")]
    public DateTime? Date14
    {
        get => TermUtils.GetValue(_date14, 3773, this);
        set => SetField(ref _date14, TermUtils.ValueForSet(value, 3773, this));
    }
    DateTime? _date14;

    [Column("date15")]
    public DateTime? Date15
    {
        get => TermUtils.GetValue(_date15, 3774, this);
        set => SetField(ref _date15, TermUtils.ValueForSet(value, 3774, this));
    }
    DateTime? _date15;

    [Column("date16")]
    public DateTime? Date16
    {
        get => TermUtils.GetValue(_date16, 3775, this);
        set => SetField(ref _date16, TermUtils.ValueForSet(value, 3775, this));
    }
    DateTime? _date16;

    [Column("date17")]
    public DateTime? Date17
    {
        get => TermUtils.GetValue(_date17, 3776, this);
        set => SetField(ref _date17, TermUtils.ValueForSet(value, 3776, this));
    }
    DateTime? _date17;

    [Column("date18")]
    public DateTime? Date18
    {
        get => TermUtils.GetValue(_date18, 3777, this);
        set => SetField(ref _date18, TermUtils.ValueForSet(value, 3777, this));
    }
    DateTime? _date18;

    [Column("date19")]
    public DateTime? Date19
    {
        get => TermUtils.GetValue(_date19, 3778, this);
        set => SetField(ref _date19, TermUtils.ValueForSet(value, 3778, this));
    }
    DateTime? _date19;

    [Column("date20")]
    public DateTime? Date20
    {
        get => TermUtils.GetValue(_date20, 3779, this);
        set => SetField(ref _date20, TermUtils.ValueForSet(value, 3779, this));
    }
    DateTime? _date20;



    /// <summary>
    /// Time1 to Time20 are nullable TimeSpan columns with the plain shape. TimeN uses 3779 + N, so
    /// Time1 is 3780 and Time20 is 3799. Nothing else in the class reads or announces them.
    /// </summary>
    [Column("time1")]
    public TimeSpan? Time1
    {
        get => TermUtils.GetValue(_time1, 3780, this);
        set => SetField(ref _time1, TermUtils.ValueForSet(value, 3780, this));
    }
    /// <summary>
    /// Raw storage for Time1; null until set.
    /// </summary>
    TimeSpan? _time1;

    [Column("time2")]
    public TimeSpan? Time2
    {
        get => TermUtils.GetValue(_time2, 3781, this);
        set => SetField(ref _time2, TermUtils.ValueForSet(value, 3781, this));
    }
    TimeSpan? _time2;

    [Column("time3")]
    public TimeSpan? Time3
    {
        get => TermUtils.GetValue(_time3, 3782, this);
        set => SetField(ref _time3, TermUtils.ValueForSet(value, 3782, this));
    }
    TimeSpan? _time3;

    [Column("time4")]
    public TimeSpan? Time4
    {
        get => TermUtils.GetValue(_time4, 3783, this);
        set => SetField(ref _time4, TermUtils.ValueForSet(value, 3783, this));
    }
    TimeSpan? _time4;

    [Column("time5")]
    public TimeSpan? Time5
    {
        get => TermUtils.GetValue(_time5, 3784, this);
        set => SetField(ref _time5, TermUtils.ValueForSet(value, 3784, this));
    }
    TimeSpan? _time5;

    [Column("time6")]
    public TimeSpan? Time6
    {
        get => TermUtils.GetValue(_time6, 3785, this);
        set => SetField(ref _time6, TermUtils.ValueForSet(value, 3785, this));
    }
    TimeSpan? _time6;

    [Column("time7")]
    public TimeSpan? Time7
    {
        get => TermUtils.GetValue(_time7, 3786, this);
        set => SetField(ref _time7, TermUtils.ValueForSet(value, 3786, this));
    }
    TimeSpan? _time7;

    [Column("time8")]
    public TimeSpan? Time8
    {
        get => TermUtils.GetValue(_time8, 3787, this);
        set => SetField(ref _time8, TermUtils.ValueForSet(value, 3787, this));
    }
    TimeSpan? _time8;

    [Column("time9")]
    public TimeSpan? Time9
    {
        get => TermUtils.GetValue(_time9, 3788, this);
        set => SetField(ref _time9, TermUtils.ValueForSet(value, 3788, this));
    }
    TimeSpan? _time9;

    [Column("time10")]
    public TimeSpan? Time10
    {
        get => TermUtils.GetValue(_time10, 3789, this);
        set => SetField(ref _time10, TermUtils.ValueForSet(value, 3789, this));
    }
    TimeSpan? _time10;

    [Column("time11")]
    public TimeSpan? Time11
    {
        get => TermUtils.GetValue(_time11, 3790, this);
        set => SetField(ref _time11, TermUtils.ValueForSet(value, 3790, this));
    }
    TimeSpan? _time11;

    [Column("time12")]
    public TimeSpan? Time12
    {
        get => TermUtils.GetValue(_time12, 3791, this);
        set => SetField(ref _time12, TermUtils.ValueForSet(value, 3791, this));
    }
    TimeSpan? _time12;

    [Column("time13")]
    public TimeSpan? Time13
    {
        get => TermUtils.GetValue(_time13, 3792, this);
        set => SetField(ref _time13, TermUtils.ValueForSet(value, 3792, this));
    }
    TimeSpan? _time13;

    [Column("time14")]
    public TimeSpan? Time14
    {
        get => TermUtils.GetValue(_time14, 3793, this);
        set => SetField(ref _time14, TermUtils.ValueForSet(value, 3793, this));
    }
    TimeSpan? _time14;

    [Column("time15")]
    public TimeSpan? Time15
    {
        get => TermUtils.GetValue(_time15, 3794, this);
        set => SetField(ref _time15, TermUtils.ValueForSet(value, 3794, this));
    }
    TimeSpan? _time15;

    [Column("time16")]
    public TimeSpan? Time16
    {
        get => TermUtils.GetValue(_time16, 3795, this);
        set => SetField(ref _time16, TermUtils.ValueForSet(value, 3795, this));
    }
    TimeSpan? _time16;

    [Column("time17")]
    public TimeSpan? Time17
    {
        get => TermUtils.GetValue(_time17, 3796, this);
        set => SetField(ref _time17, TermUtils.ValueForSet(value, 3796, this));
    }
    TimeSpan? _time17;

    [Column("time18")]
    public TimeSpan? Time18
    {
        get => TermUtils.GetValue(_time18, 3797, this);
        set => SetField(ref _time18, TermUtils.ValueForSet(value, 3797, this));
    }
    TimeSpan? _time18;

    [Column("time19")]
    public TimeSpan? Time19
    {
        get => TermUtils.GetValue(_time19, 3798, this);
        set => SetField(ref _time19, TermUtils.ValueForSet(value, 3798, this));
    }
    TimeSpan? _time19;

    [Column("time20")]
    public TimeSpan? Time20
    {
        get => TermUtils.GetValue(_time20, 3799, this);
        set => SetField(ref _time20, TermUtils.ValueForSet(value, 3799, this));
    }
    TimeSpan? _time20;



    /// <summary>
    /// Id column for category slot 1, converted through TermUtils with 3800; CategoryNId uses 3799
    /// + N up to Category20Id at 3819. The id and the Category1 navigation below are separate
    /// fields: setting either one leaves the other unchanged in this class. Category1Order reads
    /// this property, not the navigation.
    /// </summary>
    [Column("cate1_id")]
    public int? Category1Id { get => TermUtils.GetValue(_category1Id, 3800, this); set => SetField(ref _category1Id, TermUtils.ValueForSet(value, 3800, this)); }
    /// <summary>
    /// Raw storage for the slot 1 category id; only values that have passed through ValueForSet
    /// with 3800 land here.
    /// </summary>
    int? _category1Id;
    /// <summary>
    /// Navigation to the slot 1 Category object. It has no Column attribute and no TermUtils
    /// conversion, so SetField stores the reference exactly as given. Being virtual, it can be
    /// overridden by a derived type.
    /// </summary>
    public virtual Category? Category1 { get => _category1; set => SetField(ref _category1, value); }
    /// <summary>
    /// Reference held by the Category1 navigation; null until assigned.
    /// </summary>
    Category? _category1;

    /// <summary>
    /// Combo box items for slot 1, rebuilt on every read by CategoryUtils.GetComboBoxItems from the
    /// record kind M, the slot name Category1 and this record. The result can therefore depend on
    /// this record's current state. A view bound to it picks up a new list only when Category1Items
    /// is announced, which ChangeItemSourceBinding does for the string "1".
    /// </summary>
    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category1Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category1, this);



    /// <summary>
    /// Slot 2 repeats slot 1 with 3801 and CategoryNames.Category2. Its list is announced by
    /// ChangeItemSourceBinding with "2", and its order is read by Category2Order.
    /// </summary>
    [Column("cate2_id")]
    public int? Category2Id { get => TermUtils.GetValue(_category2Id, 3801, this); set => SetField(ref _category2Id, TermUtils.ValueForSet(value, 3801, this)); }
    int? _category2Id;
    public virtual Category? Category2 { get => _category2; set => SetField(ref _category2, value); }
    Category? _category2;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category2Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category2, this);



    [Column("cate3_id")]
    public int? Category3Id { get => TermUtils.GetValue(_category3Id, 3802, this); set => SetField(ref _category3Id, TermUtils.ValueForSet(value, 3802, this)); }
    int? _category3Id;
    public virtual Category? Category3 { get => _category3; set => SetField(ref _category3, value); }
    Category? _category3;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category3Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category3, this);



    [Column("cate4_id")]
    public int? Category4Id { get => TermUtils.GetValue(_category4Id, 3803, this); set => SetField(ref _category4Id, TermUtils.ValueForSet(value, 3803, this)); }
    int? _category4Id;
    public virtual Category? Category4 { get => _category4; set => SetField(ref _category4, value); }
    Category? _category4;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category4Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category4, this);



    [Column("cate5_id")]
    public int? Category5Id { get => TermUtils.GetValue(_category5Id, 3804, this); set => SetField(ref _category5Id, TermUtils.ValueForSet(value, 3804, this)); }
    int? _category5Id;
    public virtual Category? Category5 { get => _category5; set => SetField(ref _category5, value); }
    Category? _category5;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category5Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category5, this);



    [Column("cate6_id")]
    public int? Category6Id { get => TermUtils.GetValue(_category6Id, 3805, this); set => SetField(ref _category6Id, TermUtils.ValueForSet(value, 3805, this)); }
    int? _category6Id;
    public virtual Category? Category6 { get => _category6; set => SetField(ref _category6, value); }
    Category? _category6;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category6Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category6, this);



    [Column("cate7_id")]
    public int? Category7Id { get => TermUtils.GetValue(_category7Id, 3806, this); set => SetField(ref _category7Id, TermUtils.ValueForSet(value, 3806, this)); }
    int? _category7Id;
    public virtual Category? Category7 { get => _category7; set => SetField(ref _category7, value); }
    Category? _category7;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category7Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category7, this);



    [Column("cate8_id")]
    public int? Category8Id { get => TermUtils.GetValue(_category8Id, 3807, this); set => SetField(ref _category8Id, TermUtils.ValueForSet(value, 3807, this)); }
    int? _category8Id;
    public virtual Category? Category8 { get => _category8; set => SetField(ref _category8, value); }
    Category? _category8;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category8Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category8, this);



    [Column("cate9_id")]
    public int? Category9Id { get => TermUtils.GetValue(_category9Id, 3808, this); set => SetField(ref _category9Id, TermUtils.ValueForSet(value, 3808, this)); }
    int? _category9Id;
    public virtual Category? Category9 { get => _category9; set => SetField(ref _category9, value); }
    Category? _category9;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category9Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category9, this);



    [Column("cate10_id")]
    public int? Category10Id { get => TermUtils.GetValue(_category10Id, 3809, this); set => SetField(ref _category10Id, TermUtils.ValueForSet(value, 3809, this)); }
    int? _category10Id;
    public virtual Category? Category10 { get => _category10; set => SetField(ref _category10, value); }
    Category? _category10;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category10Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category10, this);



    [Column("cate11_id")]
    public int? Category11Id { get => TermUtils.GetValue(_category11Id, 3810, this); set => SetField(ref _category11Id, TermUtils.ValueForSet(value, 3810, this)); }
    int? _category11Id;
    public virtual Category? Category11 { get => _category11; set => SetField(ref _category11, value); }
    Category? _category11;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category11Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category11, this);



    [Column("cate12_id")]
    public int? Category12Id { get => TermUtils.GetValue(_category12Id, 3811, this); set => SetField(ref _category12Id, TermUtils.ValueForSet(value, 3811, this)); }
    int? _category12Id;
    public virtual Category? Category12 { get => _category12; set => SetField(ref _category12, value); }
    Category? _category12;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category12Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category12, this);



    [Column("cate13_id")]
    public int? Category13Id { get => TermUtils.GetValue(_category13Id, 3812, this); set => SetField(ref _category13Id, TermUtils.ValueForSet(value, 3812, this)); }
    int? _category13Id;
    public virtual Category? Category13 { get => _category13; set => SetField(ref _category13, value); }
    Category? _category13;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category13Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category13, this);



    [Column("cate14_id")]
    public int? Category14Id { get => TermUtils.GetValue(_category14Id, 3813, this); set => SetField(ref _category14Id, TermUtils.ValueForSet(value, 3813, this)); }
    int? _category14Id;
    public virtual Category? Category14 { get => _category14; set => SetField(ref _category14, value); }
    Category? _category14;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category14Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category14, this);



    [Column("cate15_id")]
    public int? Category15Id { get => TermUtils.GetValue(_category15Id, 3814, this); set => SetField(ref _category15Id, TermUtils.ValueForSet(value, 3814, this)); }
    int? _category15Id;
    public virtual Category? Category15 { get => _category15; set => SetField(ref _category15, value); }
    Category? _category15;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category15Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category15, this);



    [Column("cate16_id")]
    public int? Category16Id { get => TermUtils.GetValue(_category16Id, 3815, this); set => SetField(ref _category16Id, TermUtils.ValueForSet(value, 3815, this)); }
    int? _category16Id;
    public virtual Category? Category16 { get => _category16; set => SetField(ref _category16, value); }
    Category? _category16;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category16Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category16, this);



    [Column("cate17_id")]
    public int? Category17Id { get => TermUtils.GetValue(_category17Id, 3816, this); set => SetField(ref _category17Id, TermUtils.ValueForSet(value, 3816, this)); }
    int? _category17Id;
    public virtual Category? Category17 { get => _category17; set => SetField(ref _category17, value); }
    Category? _category17;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category17Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category17, this);



    [Column("cate18_id")]
    public int? Category18Id { get => TermUtils.GetValue(_category18Id, 3817, this); set => SetField(ref _category18Id, TermUtils.ValueForSet(value, 3817, this)); }
    int? _category18Id;
    public virtual Category? Category18 { get => _category18; set => SetField(ref _category18, value); }
    Category? _category18;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category18Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category18, this);



    [Column("cate19_id")]
    public int? Category19Id { get => TermUtils.GetValue(_category19Id, 3818, this); set => SetField(ref _category19Id, TermUtils.ValueForSet(value, 3818, this)); }
    int? _category19Id;
    public virtual Category? Category19 { get => _category19; set => SetField(ref _category19, value); }
    Category? _category19;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category19Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category19, this);



    /// <summary>
    /// Last category slot, 3819. Period1 continues at 3820, closing the numbered range.
    /// </summary>
    [Column("cate20_id")]
    public int? Category20Id { get => TermUtils.GetValue(_category20Id, 3819, this); set => SetField(ref _category20Id, TermUtils.ValueForSet(value, 3819, this)); }
    int? _category20Id;
    public virtual Category? Category20 { get => _category20; set => SetField(ref _category20, value); }
    Category? _category20;

    [NotMapped]
    public System.Collections.ObjectModel.ObservableCollection<Category> Category20Items => Cate.CategoryUtils.GetComboBoxItems(InfoTypes.M, Cate.CategoryNames.Category20, this);



    /// <summary>
    /// Mapped period column, 3820. It has a public setter, but the Date1 setter overwrites it
    /// whenever SetField accepts a new Date1. A value written here directly therefore lasts only
    /// until the next accepted Date1 change.
    /// </summary>
    [Column("period1")]
    public int? Period1 { get => TermUtils.GetValue(_period1, 3820, this); set => SetField(ref _period1, TermUtils.ValueForSet(value, 3820, this)); }
    /// <summary>
    /// Raw storage for Period1; written through the Period1 setter both by direct assignment and by
    /// the Date1 setter.
    /// </summary>
    int? _period1;



    /// <summary>
    /// Context last passed to ChangeItemSourceBinding; it stays null until that method or another
    /// caller assigns it. Within this class only ChangeItemSourceBinding writes it.
    /// </summary>
    public PrisarixEntities? Context { get; set; }

    /// <summary>分類コンボボックスのItemsSourceを書き換える</summary>
    /// <remarks>M画面の場合、必須</remarks>
    /// <param name="tgtCategory">分類：1 ～ 20</param>
    public void ChangeItemSourceBinding(string tgtCategory, PrisarixEntities context)
    {
        // The assignment and the notification are both inside this block, and every exception is
        // caught and discarded. That includes exceptions thrown by a handler that reacts to the
        // notification. The caller gets no sign of failure, and Context may already hold the new
        // value when an exception is swallowed.
        try
        {
            // Context is stored before the notification, so anything that runs in response, such
            // as a binding re-reading CategoryNItems, already finds the new context on this
            // record.
            Context = context;
            // Only the exact strings "1" to "20" match. Anything else, such as "01", "21", an
            // empty string or null, falls through with no case taken: Context is still replaced,
            // but no list is announced. Each call refreshes at most one slot, so refreshing
            // several category boxes takes one call per slot.
            switch (tgtCategory)
            {
                // Uses a literal property name instead of nameof, so the string must match
                // Category1Items exactly. A renamed property would leave this announcing a name
                // that no longer exists, and the compiler would not catch it.
                case "1": OnPropertyChanged("Category1Items"); break;
                case "2": OnPropertyChanged("Category2Items"); break;
                case "3": OnPropertyChanged("Category3Items"); break;
                case "4": OnPropertyChanged("Category4Items"); break;
                case "5": OnPropertyChanged("Category5Items"); break;
                case "6": OnPropertyChanged("Category6Items"); break;
                case "7": OnPropertyChanged("Category7Items"); break;
                case "8": OnPropertyChanged("Category8Items"); break;
                case "9": OnPropertyChanged("Category9Items"); break;
                case "10": OnPropertyChanged("Category10Items"); break;
                case "11": OnPropertyChanged("Category11Items"); break;
                case "12": OnPropertyChanged("Category12Items"); break;
                case "13": OnPropertyChanged("Category13Items"); break;
                case "14": OnPropertyChanged("Category14Items"); break;
                case "15": OnPropertyChanged("Category15Items"); break;
                case "16": OnPropertyChanged("Category16Items"); break;
                case "17": OnPropertyChanged("Category17Items"); break;
                case "18": OnPropertyChanged("Category18Items"); break;
                case "19": OnPropertyChanged("Category19Items"); break;
                // Last case; slot 20 is the highest slot this method can refresh.
                case "20": OnPropertyChanged("Category20Items"); break;
            }
        }
        catch (Exception) { }
    }




    /// <summary>
    /// Computed on every read by CategoryUtils.GetCategoryOrder from Category1Id (the getter, so
    /// GetValue has already been applied), the slot name and this record. The result is a nullable
    /// int; what comes back for a null id is up to the helper. No setter in this class announces
    /// Category1Order, so a bound view sees a new value only when it re-reads the property.
    /// </summary>
    [NotMapped]
    public int? Category1Order => Cate.CategoryUtils.GetCategoryOrder(Category1Id, Cate.CategoryNames.Category1, this);

    [NotMapped]
    public int? Category2Order => Cate.CategoryUtils.GetCategoryOrder(Category2Id, Cate.CategoryNames.Category2, this);

    [NotMapped]
    public int? Category3Order => Cate.CategoryUtils.GetCategoryOrder(Category3Id, Cate.CategoryNames.Category3, this);

    [NotMapped]
    public int? Category4Order => Cate.CategoryUtils.GetCategoryOrder(Category4Id, Cate.CategoryNames.Category4, this);

    [NotMapped]
    public int? Category5Order => Cate.CategoryUtils.GetCategoryOrder(Category5Id, Cate.CategoryNames.Category5, this);

    [NotMapped]
    public int? Category6Order => Cate.CategoryUtils.GetCategoryOrder(Category6Id, Cate.CategoryNames.Category6, this);

    [NotMapped]
    public int? Category7Order => Cate.CategoryUtils.GetCategoryOrder(Category7Id, Cate.CategoryNames.Category7, this);

    [NotMapped]
    public int? Category8Order => Cate.CategoryUtils.GetCategoryOrder(Category8Id, Cate.CategoryNames.Category8, this);

    [NotMapped]
    public int? Category9Order => Cate.CategoryUtils.GetCategoryOrder(Category9Id, Cate.CategoryNames.Category9, this);

    [NotMapped]
    public int? Category10Order => Cate.CategoryUtils.GetCategoryOrder(Category10Id, Cate.CategoryNames.Category10, this);

    [NotMapped]
    public int? Category11Order => Cate.CategoryUtils.GetCategoryOrder(Category11Id, Cate.CategoryNames.Category11, this);

    [NotMapped]
    public int? Category12Order => Cate.CategoryUtils.GetCategoryOrder(Category12Id, Cate.CategoryNames.Category12, this);

    [NotMapped]
    public int? Category13Order => Cate.CategoryUtils.GetCategoryOrder(Category13Id, Cate.CategoryNames.Category13, this);

    [NotMapped]
    public int? Category14Order => Cate.CategoryUtils.GetCategoryOrder(Category14Id, Cate.CategoryNames.Category14, this);

    [NotMapped]
    public int? Category15Order => Cate.CategoryUtils.GetCategoryOrder(Category15Id, Cate.CategoryNames.Category15, this);

    [NotMapped]
    public int? Category16Order => Cate.CategoryUtils.GetCategoryOrder(Category16Id, Cate.CategoryNames.Category16, this);

    [NotMapped]
    public int? Category17Order => Cate.CategoryUtils.GetCategoryOrder(Category17Id, Cate.CategoryNames.Category17, this);

    [NotMapped]
    public int? Category18Order => Cate.CategoryUtils.GetCategoryOrder(Category18Id, Cate.CategoryNames.Category18, this);

    [NotMapped]
    public int? Category19Order => Cate.CategoryUtils.GetCategoryOrder(Category19Id, Cate.CategoryNames.Category19, this);

    /// <summary>
    /// Last order property; like the other nineteen, it is unmapped, has no setter and is never
    /// announced by this class.
    /// </summary>
    [NotMapped]
    public int? Category20Order => Cate.CategoryUtils.GetCategoryOrder(Category20Id, Cate.CategoryNames.Category20, this);
}
