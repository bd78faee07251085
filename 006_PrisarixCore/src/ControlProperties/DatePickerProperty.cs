/*
 * Holds the settings of a date-time picker control in a form that serializes to JSON. Brushes and
 * sizes that may be NaN or infinity are stored as text, while their typed counterparts are marked
 * JsonIgnore and convert on each access. Each size exists twice, as a double and as its text, and
 * whichever setter runs rewrites the other field. That keeps the pair consistent after either a
 * code assignment or deserialization through the text property. SetDefault gives every stored
 * property a starting value, and ShallowCopy duplicates the whole object field by field.
 */
using System;
using System.Globalization;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Media;
using C1.WPF.DateTimeEditors;
using Prisarix.Core.Utils;

namespace Prisarix.Core.ControlProperties;

public class DatePickerProperty : NotifyBase
{
    /// <summary>
    /// Backing fields, each double paired with its text form; only the paired property setters
    /// below write them, and each of those setters writes both halves.
    /// </summary>
    double _fontSize;
    string _fontSizeS;
    double _height;
    string _heightS;
    double _maxHeight;
    string _maxHeightS;
    double _maxWidth;
    string _maxWidthS;
    double _width;
    string _widthS;

    /// <summary>
    /// Leaves every field at its type default: strings and brush text are null, sizes are 0 with
    /// null text, and DateTime is null. A size therefore has no text until one side of its pair is
    /// assigned.
    /// </summary>
    public DatePickerProperty() { }
    /// <summary>
    /// Runs SetDefault, so the new object starts with the picker defaults below.
    /// </summary>
    public DatePickerProperty(bool setDefault)
    {
        SetDefault();
    }

    /// <summary>
    /// Overwrites every stored property, including Name, Tag, ExProperty and the chosen DateTime,
    /// so calling it on a configured object resets it completely.
    /// </summary>
    public void SetDefault()
    {
        AllowNull = true;
        // Brush colours are reset through their text forms, straight to null, rather than through
        // the Brush setters.
        BackgroundS = null;
        BorderBrushS = null;
        BorderThickness = new Thickness(1);
        ButtonBackgroundS = null;
        ButtonForegroundS = null;
        CustomDateFormat = "";
        CustomTimeFormat = "";
        DateFormat = C1DatePickerFormat.Short;
        DateTime = null;
        EditMode = C1DateTimePickerEditMode.DateTime;
        FirstDayOfWeek = DayOfWeek.Sunday;
        FontFamily = "";
        // Assigned through the double setter, so FontSizeS receives the matching text in the same
        // step.
        FontSize = double.NaN;
        FontStretch = ExFontStretches.Normal;
        FontStyle = ExFontStyles.Normal;
        FontWeight = ExFontWeights.Normal;
        ForegroundS = null;
        // NaN is the value WPF uses for automatic sizing; Width below is reset the same way.
        Height = double.NaN;
        HorizontalAlignment = HorizontalAlignment.Stretch;
        HorizontalContentAlignment = HorizontalAlignment.Stretch;
        Margin = new Thickness(0);
        // Together with MinDate this spans the whole DateTime range by date. MinDate equals
        // DateTime.MinValue, while MaxDate is midnight of the last day, just below
        // DateTime.MaxValue.
        MaxDate = new DateTime(9999, 12, 31);
        // Positive infinity leaves the maximum unbounded; with the invariant culture the matching
        // text becomes "Infinity".
        MaxHeight = double.PositiveInfinity;
        MaxWidth = double.PositiveInfinity;
        MinDate = new DateTime(1, 1, 1);
        MinDatePickerWidth = 80;
        MinHeight = 0;
        MinTimeEditorWidth = 58;
        MinWidth = 0;
        MouseOverBorderBrushS = null;
        Name = "";
        Opacity = 1;
        OpacityMaskS = null;
        Padding = new Thickness(5);
        SeparatorWidth = 3;
        Style = "";
        Tag = "";
        TimeFormat = C1TimeEditorFormat.ShortTime;
        ToolTip = "";
        VerticalAlignment = VerticalAlignment.Stretch;
        VerticalContentAlignment = VerticalAlignment.Center;
        Width = double.NaN;
        ExProperty = "";
    }

    public bool AllowNull { get; set; }
     
    /// <summary>
    /// Not stored itself: each read converts BackgroundS to a brush, and each write turns the given
    /// brush into text at that moment. Later changes to the assigned brush object are therefore not
    /// kept, and only the text reaches JSON. The other Brush properties here follow the same
    /// pattern.
    /// </summary>
    [JsonIgnore]
    public Brush Background
    {
        get => CoreUtil.GetBrushFromString(BackgroundS);
        set => BackgroundS = PropertyUtils.GetColorBrushString(value);
    }

    public string BackgroundS { get; set; }

    [JsonIgnore]
    public Brush BorderBrush
    {
        get => CoreUtil.GetBrushFromString(BorderBrushS);
        set => BorderBrushS = PropertyUtils.GetColorBrushString(value);
    }

    public string BorderBrushS { get; set; }
    public Thickness BorderThickness { get; set; }

    [JsonIgnore]
    public Brush ButtonBackground
    {
        get => CoreUtil.GetBrushFromString(ButtonBackgroundS);
        set => ButtonBackgroundS = PropertyUtils.GetColorBrushString(value);
    }

    public string ButtonBackgroundS { get; set; }

    [JsonIgnore]
    public Brush ButtonForeground
    {
        get => CoreUtil.GetBrushFromString(ButtonForegroundS);
        set => ButtonForegroundS = PropertyUtils.GetColorBrushString(value);
    }

    public string ButtonForegroundS { get; set; }
    public string CustomDateFormat { get; set; }
    public string CustomTimeFormat { get; set; }
    public C1DatePickerFormat DateFormat { get; set; }
    public DateTime? DateTime { get; set; }
    public C1DateTimePickerEditMode EditMode { get; set; }
    public DayOfWeek FirstDayOfWeek { get; set; }
    public string FontFamily { get; set; }

    /// <summary>
    /// Setting it overwrites FontSizeS. For example, 12.5 is stored with the text "12.5" even under
    /// a culture that would write "12,5".
    /// </summary>
    [JsonIgnore]
    public double FontSize
    {
        get => _fontSize;
        set
        {
            _fontSize = value;
            // Written with the invariant culture, so the text reads back the same under any culture.
            _fontSizeS = value.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The form of the font size that JSON carries; deserializing it also sets the double through
    /// the parse below.
    /// </summary>
    public string FontSizeS
    {
        get => _fontSizeS;
        set
        {
            _fontSizeS = value;
            // The parse throws on empty or non-numeric text (null reads as 0), and a failed parse
            // still leaves the new text stored. Text written before under the current culture still reads.
            _fontSize = PropertyUtils.ParseSize(value);
        }
    }
    public ExFontStretches FontStretch { get; set; }
    public ExFontStyles FontStyle { get; set; }
    public ExFontWeights FontWeight { get; set; }

    [JsonIgnore]
    public Brush Foreground
    {
        get => CoreUtil.GetBrushFromString(ForegroundS);
        set => ForegroundS = PropertyUtils.GetColorBrushString(value);
    }

    public string ForegroundS { get; set; }

    [JsonIgnore]
    public double Height
    {
        get => _height;
        set
        {
            _height = value;
            _heightS = value.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Same pairing as FontSizeS; the maximum height, maximum width and width pairs repeat it.
    /// </summary>
    public string HeightS
    {
        get => _heightS;
        set
        {
            _heightS = value;
            _height = PropertyUtils.ParseSize(value);
        }
    }
    public HorizontalAlignment HorizontalAlignment { get; set; }
    public HorizontalAlignment HorizontalContentAlignment { get; set; }
    public Thickness Margin { get; set; }
    public DateTime MaxDate { get; set; }

    [JsonIgnore]
    public double MaxHeight
    {
        get => _maxHeight;
        set
        {
            _maxHeight = value;
            _maxHeightS = value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public string MaxHeightS
    {
        get => _maxHeightS;
        set
        {
            _maxHeightS = value;
            _maxHeight = PropertyUtils.ParseSize(value);
        }
    }

    [JsonIgnore]
    public double MaxWidth
    {
        get => _maxWidth;
        set
        {
            _maxWidth = value;
            _maxWidthS = value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public string MaxWidthS
    {
        get => _maxWidthS;
        set
        {
            _maxWidthS = value;
            _maxWidth = PropertyUtils.ParseSize(value);
        }
    }
    public DateTime MinDate { get; set; }
    public double MinDatePickerWidth { get; set; }
    public double MinHeight { get; set; }
    public double MinTimeEditorWidth { get; set; }
    public double MinWidth { get; set; }

    [JsonIgnore]
    public Brush MouseOverBorderBrush
    {
        get => CoreUtil.GetBrushFromString(MouseOverBorderBrushS);
        set => MouseOverBorderBrushS = PropertyUtils.GetColorBrushString(value);
    }

    public string MouseOverBorderBrushS { get; set; }

    public string Name { get; set; }
    public double Opacity { get; set; }

    [JsonIgnore]
    public Brush OpacityMask
    {
        get => CoreUtil.GetBrushFromString(OpacityMaskS);
        set => OpacityMaskS = PropertyUtils.GetColorBrushString(value);
    }

    public string OpacityMaskS { get; set; }
    public Thickness Padding { get; set; }
    public double SeparatorWidth { get; set; }
    public string Style { get; set; }
    public string Tag { get; set; }
    public C1TimeEditorFormat TimeFormat { get; set; }
    public string ToolTip { get; set; }
    public VerticalAlignment VerticalAlignment { get; set; }
    public VerticalAlignment VerticalContentAlignment { get; set; }

    [JsonIgnore]
    public double Width
    {
        get => _width;
        set
        {
            _width = value;
            _widthS = value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public string WidthS
    {
        get => _widthS;
        set
        {
            _widthS = value;
            _width = PropertyUtils.ParseSize(value);
        }
    }

    public string ExProperty { get; set; }

    /// <summary>
    /// Shallow copy
    /// </summary>
    public DatePickerProperty ShallowCopy()
    {
        // MemberwiseClone also copies inherited fields. Every field declared here holds a value
        // type or a string, so setting a property on the copy leaves the original unchanged.
        return (DatePickerProperty)MemberwiseClone();
    }
}
