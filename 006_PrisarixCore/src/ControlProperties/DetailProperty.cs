/*
 * Holds a control's layout, font and brush settings, plus several XAML text strings and a flag, in
 * a shape that serializes to JSON. Brushes and sizes are stored as text for serialization, while
 * JsonIgnore hides their typed forms, which convert on every access. Each size's double and text
 * fields are rewritten together by whichever of the two setters runs. SetDefault gives each stored
 * property its starting value, and ShallowCopy clones the object field by field.
 */
using System.Globalization;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Media;
using Prisarix.Core.Utils;

namespace Prisarix.Core.ControlProperties;
public class DetailProperty : NotifyBase
{
    /// <summary>
    /// Each size keeps a double and its text, and both are written only by the paired setters. With
    /// the parameterless constructor they stay 0 and null until one side is assigned.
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

    public DetailProperty() { }
    /// <summary>
    /// Runs SetDefault; the parameterless constructor instead leaves every field at its type
    /// default.
    /// </summary>
    public DetailProperty(bool setDefault)
    {
        SetDefault();
    }

    /// <summary>
    /// Resets every stored property, the XAML strings included, so any content set earlier is
    /// discarded. Unlike the date picker defaults, border thickness and padding are 0 and content
    /// aligns left and top.
    /// </summary>
    public void SetDefault()
    {
        BackgroundS = null;
        BorderBrushS = null;
        BorderThickness = new Thickness(0);
        FontFamily = "";
        // Assigning through the double setters also fills the text fields, with the invariant text
        // for NaN and infinity for the unbounded sizes.
        FontSize = double.NaN;
        FontStretch = ExFontStretches.Normal;
        FontStyle = ExFontStyles.Normal;
        FontWeight = ExFontWeights.Normal;
        ForegroundS = null;
        Height = double.NaN;
        HorizontalAlignment = HorizontalAlignment.Stretch;
        HorizontalContentAlignment = HorizontalAlignment.Left;
        InnerAfterXAML = "";
        InnerPreXAML = "";
        IsXAMLUse = false;
        Margin = new Thickness(0);
        MaxHeight = double.PositiveInfinity;
        MaxWidth = double.PositiveInfinity;
        MinHeight = 0;
        MinWidth = 0;
        Opacity = 1;
        OpacityMaskS = null;
        Padding = new Thickness(0);
        Style = "";
        VerticalAlignment = VerticalAlignment.Stretch;
        VerticalContentAlignment = VerticalAlignment.Top;
        Width = double.NaN;
        DetailXAML = "";
        ExProperty = "";
    }

    /// <summary>
    /// Converted from BackgroundS on every read and back to text on every write, so only the text
    /// is serialized. Later changes made to the assigned brush object are lost. All Brush
    /// properties here work the same way.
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
    public string FontFamily { get; set; }

    /// <summary>
    /// Setting it overwrites FontSizeS. For example, 0.75 leaves FontSizeS as "0.75" whatever the
    /// current culture.
    /// </summary>
    [JsonIgnore]
    public double FontSize
    {
        get => _fontSize;
        set
        {
            _fontSize = value;
            _fontSizeS = value.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The serialized form of the font size; assigning it, as a JSON reader does, also refreshes
    /// the double.
    /// </summary>
    public string FontSizeS
    {
        get => _fontSizeS;
        set
        {
            _fontSizeS = value;
            // The parse throws on non-numeric text (null reads as 0), and by then the text has
            // already been replaced. Parsing tries the invariant culture first, then the current culture.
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
    public double MinHeight { get; set; }
    public double MinWidth { get; set; }
    public double Opacity { get; set; }

    [JsonIgnore]
    public Brush OpacityMask
    {
        get => CoreUtil.GetBrushFromString(OpacityMaskS);
        set => OpacityMaskS = PropertyUtils.GetColorBrushString(value);
    }

    public string OpacityMaskS { get; set; }
    public Thickness Padding { get; set; }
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

    public string Style { get; set; }
    public string ExProperty { get; set; }
    public string InnerPreXAML { get; set; }
    public string InnerAfterXAML { get; set; }
    public bool IsXAMLUse { get; set; }
    public string DetailXAML { get; set; }

    /// <summary>
    /// Shallow copy
    /// </summary>
    public DetailProperty ShallowCopy()
    {
        // MemberwiseClone also copies the inherited NotifyBase fields. Every field declared here
        // holds a value type or a string, so setting a property on the copy leaves the original
        // unchanged.
        return (DetailProperty)MemberwiseClone();
    }
}
