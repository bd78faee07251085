/*
 * Holds the settings for a tab item, a text block, a text box and a window, plus the settings of a
 * time editor. The settings are kept in a form that serializes to JSON and that can later be
 * applied to WPF controls. Each size, and each window position, is a pair: a double, which is
 * marked JsonIgnore, and an invariant-culture string twin, which carries the value. The two
 * setters keep the pair in step in both directions. Each brush is held only as a string and is
 * turned into a Brush through CoreUtil and PropertyUtils each time it is read. SetDefault fills a
 * usable starting state; the constructor that takes a flag calls it, and the parameterless
 * constructor does not.
 */
using System.Globalization;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Utils;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Media;
// ReSharper disable FieldCanBeMadeReadOnly.Global
// ReSharper disable PropertyCanBeMadeInitOnly.Global
// ReSharper disable once CheckNamespace
// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable MemberCanBeProtected.Global
// ReSharper disable PartialTypeWithSinglePart

namespace Prisarix.Core.ControlProperties
{
    /// <summary>
    /// TabItemのプロパティ
    /// </summary>
    public class TabItemProperty : NotifyBase
    {
        /// <summary>
        /// Backing fields for the numeric settings, each with a text twin. Each double and its
        /// string are written together by both of the pair's setters, so a maintainer must never
        /// assign one field of a pair without the other.
        /// </summary>
        private double _fontSize;
        private double _height;
        private string ? _heightS;
        private double _maxHeight;
        private string ? _maxHeightS;
        private double _maxWidth;
        private string ? _maxWidthS;
        private double _width;
        private string ? _widthS;
        /// <summary>
        /// This is the only text field with an initializer. Until a setter runs it holds the
        /// invariant NaN text, while every other text field here starts as null.
        /// </summary>
        private string _fontSizeS = double.NaN.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Leaves every member at its type default (0 for numbers, null for strings, zero for enums
        /// and thicknesses) and does not run SetDefault. System.Text.Json uses this public
        /// parameterless constructor, and the stored values are then filled in through the setters.
        /// </summary>
        public TabItemProperty()
        {
        }

        /// <summary>
        /// Runs SetDefault, so the instance starts from the values listed there rather than from
        /// the zero and null type defaults.
        /// </summary>
        public TabItemProperty(bool setDefault)
        {
            SetDefault();
        }

        /// <summary>
        /// プロパティをデフォルトに設定
        /// </summary>
        public void SetDefault()
        {
            // The brush strings are reset to null. What a null string turns into when read back as
            // a Brush depends on CoreUtil.GetBrushFromString.
            BackgroundS = null;
            ContentBackgroundS = null;
            BorderBrushS = null;
            // A single-argument Thickness sets the same value on all four sides, so here every
            // border edge is 0.
            BorderThickness = new Thickness(0);

            ContentStringFormat = "";
            FontFamily = "";
            // Defaults go through the double setters, which also fill the text fields. After
            // SetDefault, FontSizeS, HeightS and WidthS hold the invariant culture's NaN text, and
            // MaxHeightS and MaxWidthS hold its infinity text: "NaN" and "Infinity".
            FontSize = double.NaN;
            FontStretch = ExFontStretches.Normal;
            FontWeight = ExFontWeights.Normal;
            ForegroundS = null;
            Height = double.NaN;
            HorizontalAlignment = HorizontalAlignment.Center;
            HorizontalContentAlignment = HorizontalAlignment.Center;
            // A uniform margin of 1 on all four sides. This is the one nonzero margin among the
            // SetDefault methods in this document.
            Margin = new Thickness(1);
            // In WPF layout, positive infinity as a maximum size means there is no upper bound.
            MaxHeight = double.PositiveInfinity;
            MaxWidth = double.PositiveInfinity;
            MinHeight = 0;
            MinWidth = 0;
            // An opacity of 1.0 is fully opaque; WPF uses the range 0 to 1.
            Opacity = 1.0;
            OpacityMaskS = null;
            Padding = new Thickness(0);
            ToolTip = "";
            VerticalAlignment = VerticalAlignment.Center;
            VerticalContentAlignment = VerticalAlignment.Center;
            Width = double.NaN;
        }

        /// <summary>
        /// This property has no backing field. Each get builds a Brush from BackgroundS, and each
        /// set turns the brush back into text. JsonIgnore leaves only the string in the JSON, so a
        /// brush survives a save only as far as GetColorBrushString can express it.
        /// </summary>
        [JsonIgnore]
        public Brush Background
        {
            get => CoreUtil.GetBrushFromString(BackgroundS);
            set => BackgroundS = PropertyUtils.GetColorBrushString(value);
        }

        /// <summary>
        /// This string is the stored form of Background. The null! initializer only quiets the
        /// nullable checks; the value still starts as null.
        /// </summary>
        public string BackgroundS { get; set;} = null!;
        /// <summary>
        /// Same pattern as Background: the brush is computed from ContentBackgroundS on every read
        /// and never stored.
        /// </summary>
        [JsonIgnore]
        public Brush ContentBackground
        {
            get => CoreUtil.GetBrushFromString(ContentBackgroundS);
            set => ContentBackgroundS = PropertyUtils.GetColorBrushString(value);
        }

        public string ContentBackgroundS{ get; set;} = null!;
        /// <summary>
        /// Same pattern again; BorderBrushS is the only state behind this property.
        /// </summary>
        [JsonIgnore]
        public Brush BorderBrush
        {
            get => CoreUtil.GetBrushFromString(BorderBrushS);
            set => BorderBrushS = PropertyUtils.GetColorBrushString(value);
        }

        public string BorderBrushS{ get; set;} = null!;

        /// <summary>
        /// A plain struct property. Because a Thickness is copied by value, changing a copy read
        /// from here does not change this instance.
        /// </summary>
        public Thickness BorderThickness { get; set;}

        public string ContentStringFormat { get; set; } = null!;

        public string FontFamily { get; set;} = null!;

        /// <summary>
        /// Excluded from JSON because its default is NaN. System.Text.Json under default options
        /// cannot write NaN or infinity as a number, so the text twin carries the value instead.
        /// </summary>
        [JsonIgnore]
        public double FontSize
        {
            get => _fontSize;
            // Keeps the text in step with the number. For example, FontSize = 12.5 sets FontSizeS
            // to "12.5" under any culture.
            set
            {
                _fontSize = value;
                _fontSizeS = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// When JSON is read, the serializer calls this setter, and that refills _fontSize through
        /// ParseSize. Whichever member of the pair was set last decides both values.
        /// </summary>
        public string FontSizeS
        {
            get => _fontSizeS;
            set
            {
                // The invariant culture is read first, as FontSize writes it; text that the current
                // culture wrote before ("∞") still reads.
                _fontSizeS = value;
                _fontSize = PropertyUtils.ParseSize(value);
            }
        }

        public ExFontStretches FontStretch { get; set; }

        public ExFontWeights FontWeight { get; set; }

        [JsonIgnore]
        public Brush Foreground
        {
            get => CoreUtil.GetBrushFromString(ForegroundS);
            set => ForegroundS = PropertyUtils.GetColorBrushString(value);
        }
        public string ForegroundS { get; set;} = null!;
        /// <summary>
        /// Uses the same double-and-text pair as FontSize. NaN here is WPF's automatic height.
        /// </summary>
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
        /// This string is serialized in place of Height, so what is saved is the invariant text of
        /// the last value set.
        /// </summary>
        public string ? HeightS
        {
            get => _heightS;
            set
            {
                _heightS = value;
                // An empty or non-numeric string throws here, as FormatException; null reads as 0.
                // A stored HeightS must therefore hold a number, the NaN or infinity text, or null.
                // The null-forgiving operator only silences the compiler.
                _height = PropertyUtils.ParseSize(value!);
            }
        }

        /// <summary>
        /// Under default serializer options, System.Text.Json writes this enum, like the other
        /// enums here, as its underlying number.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment { get; set; }

        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        public Thickness Margin { get; set; }
        /// <summary>
        /// Defaults to positive infinity. That is one reason it travels as text rather than as a
        /// JSON number.
        /// </summary>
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

        /// <summary>
        /// Assigning this string recomputes _maxHeight through ParseSize. This is the only way a
        /// loaded file restores MaxHeight.
        /// </summary>
        public string ? MaxHeightS
        {
            get => _maxHeightS;
            set
            {
                _maxHeightS = value;
                _maxHeight = PropertyUtils.ParseSize(value!);
            }
        }

        /// <summary>
        /// Follows the same pair pattern as MaxHeight, with infinity as its default.
        /// </summary>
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

        /// <summary>
        /// When this setter runs during deserialization, it also rebuilds _maxWidth.
        /// </summary>
        public string ? MaxWidthS
        {
            get => _maxWidthS;
            set
            {
                _maxWidthS = value;
                _maxWidth = PropertyUtils.ParseSize(value!);
            }
        }

        /// <summary>
        /// A plain double, serialized directly as a number. That works because SetDefault gives it
        /// 0 rather than NaN or infinity.
        /// </summary>
        public double MinHeight { get; set; }

        public double MinWidth { get; set; }

        /// <summary>
        /// Serialized directly; SetDefault puts it at 1.0.
        /// </summary>
        public double Opacity { get; set; }

        /// <summary>
        /// Computed from OpacityMaskS on every read, just as the other brush properties are.
        /// </summary>
        [JsonIgnore]
        public Brush OpacityMask
        {
            get => CoreUtil.GetBrushFromString(OpacityMaskS);
            set => OpacityMaskS = PropertyUtils.GetColorBrushString(value);
        }

        public string OpacityMaskS { get; set; } = null!;

        public Thickness Padding { get; set; }

        /// <summary>
        /// A plain string, serialized as is; SetDefault makes it empty.
        /// </summary>
        public string ToolTip { get; set; } = null!;

        public VerticalAlignment VerticalAlignment { get; set; }

        public VerticalAlignment VerticalContentAlignment { get; set; }
        /// <summary>
        /// NaN is WPF's automatic width. Setting this property also writes _widthS.
        /// </summary>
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

        /// <summary>
        /// The serialized form of Width. Loading it parses the text back into _width.
        /// </summary>
        public string ? WidthS
        {
            get => _widthS;
            set
            {
                _widthS = value;
                _width = PropertyUtils.ParseSize(value!);
            }
        }
    }


    /// <summary>
    /// TextBlockのプロパティ
    /// </summary>
    public class TextBlockProperty : NotifyBase
    {
        /// <summary>
        /// The same paired layout as the tab item, plus LineHeight and a Style field that is routed
        /// through the base class.
        /// </summary>
        private double _fontSize;
        private string ? _fontSizeS;
        private double _height;
        private string ? _heightS;
        private double _lineHeight;
        private string ? _lineHeightS;
        private double _maxHeight;
        private string ? _maxHeightS;
        private double _maxWidth;
        private string ? _maxWidthS;
        /// <summary>
        /// Non-nullable by declaration, but it holds null until SetDefault or the Style setter
        /// assigns it.
        /// </summary>
        private string _style;
        private double _width;
        private string ? _widthS;

        /// <summary>
        /// Leaves the members at their type defaults so that a deserializer can fill them;
        /// SetDefault is not run.
        /// </summary>
        public TextBlockProperty()
        {
        }
        /// <summary>
        /// Starts the instance from the values in SetDefault.
        /// </summary>
        public TextBlockProperty(bool setDefault)
        {
            SetDefault();
        }

        /// <summary>
        /// Resets every setting. Here the alignments default to Stretch and the margin to zero,
        /// which differs from the tab item's centred alignment and margin of 1.
        /// </summary>
        public void SetDefault()
        {
            BackgroundS = null;
            FontFamily = "";
            FontSize = double.NaN;
            FontStretch = ExFontStretches.Normal;
            FontStyle = ExFontStyles.Normal;
            FontWeight = ExFontWeights.Normal;
            ForegroundS = null;
            Height = double.NaN;
            HorizontalAlignment = HorizontalAlignment.Stretch;
            // In WPF a NaN line height means the height is worked out from the font. The value
            // also writes its invariant text.
            LineHeight = double.NaN;
            Margin = new Thickness(0, 0, 0, 0);
            MaxHeight = double.PositiveInfinity;
            MaxWidth = double.PositiveInfinity;
            MinHeight = 0;
            MinWidth = 0;
            // An empty name rather than null, although the property is declared nullable.
            Name = "";
            Padding = new Thickness(0);
            // This assignment passes through SetField, unlike the others in this method.
            Style = "";
            Tag = "";
            TextAlignment = TextAlignment.Left;
            TextTrimming = TextTrimming.None;
            TextWrapping = TextWrapping.NoWrap;
            ToolTip = "";
            VerticalAlignment = VerticalAlignment.Stretch;
            Width = double.NaN;
            // ReSharper disable once StringLiteralTypo
            ExProperty = "";
        }

        /// <summary>
        /// A computed brush with no field. The value lives only in BackgroundS.
        /// </summary>
        [JsonIgnore]
        public Brush Background
        {
            get => CoreUtil.GetBrushFromString(BackgroundS);
            set => BackgroundS = PropertyUtils.GetColorBrushString(value);
        } 
        public string BackgroundS { get; set;} = null!;
        /// <summary>
        /// A plain string; SetDefault leaves it empty.
        /// </summary>
        public string FontFamily { get; set;} = null!;

        /// <summary>[FontSize] プロパティを取得または設定します。</summary>
        ///
        /// <value>プロパティの値。</value>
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
        /// Declared nullable here, unlike the tab item's FontSizeS. A loaded value is parsed back
        /// into _fontSize.
        /// </summary>
        public string ? FontSizeS
        {
            get => _fontSizeS;
            set
            {
                _fontSizeS = value;
                _fontSize = PropertyUtils.ParseSize(value!);
            }
        }

        public ExFontStretches FontStretch { get; set; }

        public ExFontStyles FontStyle { get; set; }

        public ExFontWeights FontWeight { get; set; }

        /// <summary>
        /// Rebuilt from ForegroundS on every read. Assigning it stores only the string form.
        /// </summary>
        [JsonIgnore]
        public Brush Foreground
        {
            get => CoreUtil.GetBrushFromString(ForegroundS);
            set => ForegroundS = PropertyUtils.GetColorBrushString(value);
        } 
        public string ForegroundS { get; set;} = null!;

        /// <summary>[Height] プロパティを取得または設定します。</summary>
        ///
        /// <value>プロパティの値。</value>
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

        public string ? HeightS
        {
            get => _heightS;
            set
            {
                _heightS = value;
                _height = PropertyUtils.ParseSize(value!);
            }
        }

        public HorizontalAlignment HorizontalAlignment { get; set; }
        /// <summary>
        /// Excluded from JSON for the same reason as the sizes: its default, NaN, is not a JSON
        /// number under default options.
        /// </summary>
        [JsonIgnore]
        public double LineHeight
        {
            get => _lineHeight;
            set
            {
                _lineHeight = value;
                _lineHeightS = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The serialized form of LineHeight. Setting it reparses _lineHeight.
        /// </summary>
        public string ? LineHeightS
        {
            get => _lineHeightS;
            set
            {
                _lineHeightS = value;
                _lineHeight = PropertyUtils.ParseSize(value!);
            }
        }

        /// <summary>
        /// A struct copied by value. Thickness(0, 0, 0, 0) in SetDefault gives the same value as
        /// Thickness(0).
        /// </summary>
        public Thickness Margin { get; set;}

        /// <summary>[MaxHeight] プロパティを取得または設定します。</summary>
        ///
        /// <value>プロパティの値。</value>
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

        /// <summary>
        /// Restores _maxHeight from text each time it is assigned.
        /// </summary>
        public string ? MaxHeightS
        {
            get => _maxHeightS;
            set
            {
                _maxHeightS = value;
                _maxHeight = PropertyUtils.ParseSize(value!);
            }
        }

        /// <summary>[MaxWidth] プロパティを取得または設定します。</summary>
        ///
        /// <value>プロパティの値。</value>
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

        /// <summary>
        /// Restores _maxWidth from text each time it is assigned.
        /// </summary>
        public string ? MaxWidthS
        {
            get => _maxWidthS;
            set
            {
                _maxWidthS = value;
                _maxWidth = PropertyUtils.ParseSize(value!);
            }
        }

        public double MinHeight { get; set; }

        public double MinWidth { get; set; }

        /// <summary>
        /// Nullable, and serialized as a plain string.
        /// </summary>
        public string ? Name { get; set; }

        public Thickness Padding { get; set;}

        /// <summary>
        /// Of this class's properties, only Style routes through the base class's SetField; every
        /// other setter assigns directly. Whatever SetField adds therefore applies to Style alone.
        /// </summary>
        public string Style {
            get => _style;
            set => SetField(ref _style, value);
        } 


        /// <summary>Tagプロパティ。既存Configファイルの無償対応のみ</summary>
        public string Tag { get; set; }

        /// <summary>
        /// Serialized as its underlying number under default options; SetDefault gives Left.
        /// </summary>
        public TextAlignment TextAlignment { get; set;}

        /// <summary>
        /// SetDefault gives None, so by default WPF does not cut text short with an ellipsis.
        /// </summary>
        public TextTrimming TextTrimming { get; set;}

        public TextWrapping TextWrapping { get; set; }

        public string ToolTip { get; set; } = null!;

        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>[Width] プロパティを取得または設定します。</summary>
        ///
        /// <value>プロパティの値。</value>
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

        /// <summary>
        /// The serialized form of Width. A loaded value is parsed back into _width.
        /// </summary>
        public string ? WidthS
        {
            get => _widthS;
            set
            {
                _widthS = value;
                _width = PropertyUtils.ParseSize(value!);
            }
        }

        /// <summary>
        /// No initializer, so it holds null until SetDefault sets it to empty.
        /// </summary>
        public string ExProperty { get; set; }
    }

}
namespace Prisarix.Core.ControlProperties
{
    /// <summary>
    /// TextBoxのプロパティ
    /// </summary>
    public class TextBoxProperty : NotifyBase
    {
        /// <summary>
        /// The same paired layout again, with Style routed through the base class.
        /// </summary>
        private double _fontSize;
        private string ? _fontSizeS;
        private double _height;
        private string ? _heightS;
        private double _maxHeight;
        private string ? _maxHeightS;
        private double _maxWidth;
        private string ? _maxWidthS;
        private string _style;
        private double _width;
        private string ? _widthS;

        /// <summary>
        /// Leaves the members at their type defaults for deserialization. Note that MinLines and
        /// MaxLines stay 0 here, not at their SetDefault values.
        /// </summary>
        public TextBoxProperty()
        {
        }

        /// <summary>
        /// Starts from the values in SetDefault.
        /// </summary>
        public TextBoxProperty(bool setDefault)
        {
            SetDefault();
        }

        /// <summary>
        /// プロパティをデフォルトに設定
        /// </summary>
        public void SetDefault()
        {
            // In a WPF TextBox, AcceptsReturn false means the Enter key does not insert a line
            // break.
            AcceptsReturn = false;
            BackgroundS = null;
            BorderBrushS = null;
            BorderThickness = new Thickness(0);

            FontFamily = "";
            FontSize = double.NaN;
            FontStretch = ExFontStretches.Normal;
            FontStyle = ExFontStyles.Normal;
            FontWeight = ExFontWeights.Normal;
            ForegroundS = null;
            Height = double.NaN;
            HorizontalAlignment = HorizontalAlignment.Stretch;
            HorizontalContentAlignment = HorizontalAlignment.Left;
            Margin = new Thickness(0);
            MaxHeight = double.PositiveInfinity;
            // In a WPF TextBox, a MaxLength of 0 means the text length has no limit.
            MaxLength = 0;
            // int.MaxValue together with MinLines 1 leaves the visible line count unbounded above.
            // This matches WPF's own TextBox defaults.
            MaxLines = int.MaxValue;
            MaxWidth = double.PositiveInfinity;
            MinHeight = 0;
            MinLines = 1;
            MinWidth = 0;
            Name = "";
            Opacity = 1.0;
            OpacityMaskS = null;
            Padding = new Thickness(0);
            Style = "";
            Tag = "";
            TextAlignment = TextAlignment.Left;
            TextWrapping = TextWrapping.NoWrap;
            ToolTip = "";
            VerticalAlignment = VerticalAlignment.Stretch;
            // Text sits at the top of the box by default, while the box itself stretches.
            VerticalContentAlignment = VerticalAlignment.Top;
            Width = double.NaN;
            // ReSharper disable once StringLiteralTypo
            ExProperty = "";
        }

        /// <summary>
        /// A plain bool, serialized directly.
        /// </summary>
        public bool AcceptsReturn { get; set; }

        /// <summary>
        /// Computed from BackgroundS on every read; only the string is persisted.
        /// </summary>
        [JsonIgnore]
        public Brush Background
        {
            get => CoreUtil.GetBrushFromString(BackgroundS);
            set => BackgroundS = PropertyUtils.GetColorBrushString(value);
        }

        public string BackgroundS { get; set;} = null!;
        /// <summary>
        /// Computed from BorderBrushS on every read.
        /// </summary>
        [JsonIgnore]
        public Brush BorderBrush
        {
            get => CoreUtil.GetBrushFromString(BorderBrushS);
            set => BorderBrushS = PropertyUtils.GetColorBrushString(value);
        }
        public string BorderBrushS { get; set;} = null!;

        public Thickness BorderThickness { get; set;}

        public string FontFamily { get; set;} = null!;
        /// <summary>
        /// Keeps _fontSizeS equal to this number's invariant text.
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
        /// Assigning it parses the text back into _fontSize.
        /// </summary>
        public string ? FontSizeS
        {
            get => _fontSizeS;
            set
            {
                _fontSizeS = value;
                _fontSize = PropertyUtils.ParseSize(value!);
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
        public string ForegroundS { get; set; } = null!;
        /// <summary>
        /// NaN here is automatic height. The text twin is written with it.
        /// </summary>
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
        /// The serialized form of Height.
        /// </summary>
        public string ? HeightS
        {
            get => _heightS;
            set
            {
                _heightS = value;
                _height = PropertyUtils.ParseSize(value!);
            }
        }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        public Thickness Margin { get; set;}
        /// <summary>
        /// The default is infinity, so this value is carried as text.
        /// </summary>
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

        /// <summary>
        /// Reparses _maxHeight on every assignment.
        /// </summary>
        public string ? MaxHeightS
        {
            get => _maxHeightS;
            set
            {
                _maxHeightS = value;
                _maxHeight = PropertyUtils.ParseSize(value!);
            }
        }

        /// <summary>
        /// Counted in characters by a WPF TextBox; 0 means no limit.
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        /// A plain int, which serializes without trouble even at int.MaxValue.
        /// </summary>
        public int MaxLines { get; set; }
        /// <summary>
        /// The same pair pattern, with infinity as the default.
        /// </summary>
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

        /// <summary>
        /// Reparses _maxWidth on every assignment.
        /// </summary>
        public string ? MaxWidthS
        {
            get => _maxWidthS;
            set
            {
                _maxWidthS = value;
                _maxWidth = PropertyUtils.ParseSize(value!);
            }
        }

        public double MinHeight { get; set; }

        /// <summary>
        /// A plain int; SetDefault gives it 1.
        /// </summary>
        public int MinLines { get; set; }

        public double MinWidth { get; set; }

        /// <summary>
        /// Nullable, though SetDefault gives it an empty string.
        /// </summary>
        public string ? Name { get; set; }

        public double Opacity { get; set; }
        /// <summary>
        /// Derived from OpacityMaskS on every read.
        /// </summary>
        [JsonIgnore]
        public Brush OpacityMask
        {
            get => CoreUtil.GetBrushFromString(OpacityMaskS);
            set => OpacityMaskS = PropertyUtils.GetColorBrushString(value);
        }
        public string OpacityMaskS { get; set;} = null!;

        public Thickness Padding { get; set;}

        /// <summary>
        /// Goes through SetField, the same way as the text block's Style.
        /// </summary>
        public string Style {
            get => _style;
            set => SetField(ref _style, value);
        } 



        /// <summary>
        /// No initializer, so it is null until SetDefault sets it to empty.
        /// </summary>
        public string Tag { get; set; }

        public TextAlignment TextAlignment { get; set;}

        public TextWrapping TextWrapping { get; set; }

        public string ToolTip { get; set; } = null!;

        public VerticalAlignment VerticalAlignment { get; set; }

        public VerticalAlignment VerticalContentAlignment { get; set; }
        /// <summary>
        /// Writes _widthS in step with this number.
        /// </summary>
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

        /// <summary>
        /// The serialized form of Width. Setting it reparses _width.
        /// </summary>
        public string ? WidthS
        {
            get => _widthS;
            set
            {
                _widthS = value;
                _width = PropertyUtils.ParseSize(value!);
            }
        }

        /// <summary>
        /// Null until SetDefault sets it to empty.
        /// </summary>
        public string ExProperty { get; set; }
    }

}
namespace Prisarix.Core.ControlProperties
{
    /// <summary>
    /// TimeEditorのプロパティ(希少値)
    /// </summary>
    public class TimeEditorProperty : NotifyBase
    {

        /// <summary>
        /// Backing fields for the properties that go through SetField and for the two limit
        /// strings. Max and Min have no fields here because they are auto-properties.
        /// </summary>
        private bool _isAvailableConverter;
        private string ? _converterParameter;
        private string ? _maxString;
        private string ? _minString;
        private bool _isShortTime;

        /// <summary>
        /// Leaves everything at its type default. MaxString and MinString stay null, and Max and
        /// Min stay null because no setter has run.
        /// </summary>
        public TimeEditorProperty()
        {
        }

        /// <summary>
        /// Starts from the values in SetDefault.
        /// </summary>
        public TimeEditorProperty(bool setDefault)
        {
            SetDefault();
        }

        /// <summary>
        /// プロパティをデフォルトに設定
        /// </summary>
        public void SetDefault()
        {
            // These are all assigned through setters. That matters for MaxString and MinString,
            // whose setters also recompute Max and Min.
            IsAvailableConverter = true;
            // The verbatim literal keeps the backslashes exactly as written. In .NET custom
            // TimeSpan formats, \: escapes each colon, and quoted text is literal.
            ConverterParameter = @"'{SumHours}'\:mm\:ss";
            // Passing "" through the setter sets Max to whatever GetTimeSpanFromString returns for
            // an empty string.
            MaxString = "";
            MinString = "";
            IsShortTime = false;
        }

        /// <summary>
        /// A flag stored through SetField; its default is true.
        /// </summary>
        public bool IsAvailableConverter
        { 
            get => _isAvailableConverter;
            set => SetField(ref _isAvailableConverter, value);
        }
        
        /// <summary>
        /// <para>フォーマット書式設定</para><para>'{SumHours}'\:mm\:ss  {0:hh}:{0:mm}:{0:ss} </para>
        /// </summary>
        public string? ConverterParameter
        {
            // Stored through SetField, and serialized as a plain string.
            get => _converterParameter;
            set => SetField(ref _converterParameter, value);
        }


        /// <summary>
        /// 入力最大値(文字列) 最大24:00 
        /// </summary>
        public string? MaxString
        {
            // Each assignment stores the text and then recomputes Max from it. Max is not
            // serialized, so this string is what persists, and loading it rebuilds Max.
            get => _maxString;
            set
            {
                _maxString = value;
                Max = CoreUtil.GetTimeSpanFromString(_maxString);
            }
        }
        /// <summary>
        /// 入力最小値(文字列) 最小-24:00
        /// </summary>
        public string? MinString
        {
            // Mirrors MaxString: the text is stored first, and then Min is recomputed from it.
            get => _minString;
            set
            {
                _minString = value;
                Min = CoreUtil.GetTimeSpanFromString(_minString);
            }
        }
        
        /// <summary> <para>Max値 : TimeSpan null許容型</para></summary>
        [NotMapped]
        [JsonIgnore]
        public TimeSpan? Max
        {
            // NotMapped and JsonIgnore keep it out of mapping and out of JSON. A value written
            // here directly does not update MaxString, so it is lost on a save-and-load round
            // trip.
            get;
            set;
        }
        /// <summary> <para>Min値 : TimeSpan null許容型 nullの場合は、非表示の為に、0に設定</para></summary>
        [NotMapped]
        [JsonIgnore]
        public TimeSpan? Min
        {
            // Set only through MinString inside this class. Direct writes, as with Max, do not
            // reach MinString.
            get;
            set;
        }

        /// <summary>
        /// 24:00の場合 24:00になる
        /// </summary>
        public bool IsShortTime
        {
            // A flag stored through SetField; its default is false.
            get => _isShortTime;
            set => SetField(ref _isShortTime, value);
        }

    }

}
namespace Prisarix.Core.ControlProperties
{
    /// <summary>
    /// Windowのプロパティ
    /// </summary>
    public class WindowProperty : NotifyBase
    {
        /// <summary>
        /// The same paired layout, plus Left and Top, which hold the window's position.
        /// </summary>
        private double _fontSize;
        private string ? _fontSizeS;
        private double _height;
        private string ? _heightS;
        private double _left;
        private string ? _leftS;
        private double _maxHeight;
        private string ? _maxHeightS;
        private double _maxWidth;
        private string ? _maxWidthS;
        private double _top;
        private string ? _topS;
        private double _width;
        private string ? _widthS;

        /// <summary>
        /// Leaves the members at their type defaults. Left, Top and the sizes start at 0 here, not
        /// at NaN.
        /// </summary>
        public WindowProperty()
        {
        }

        /// <summary>
        /// Starts from the values in SetDefault.
        /// </summary>
        public WindowProperty(bool setDefault)
        {
            SetDefault();
        }

        /// <summary>
        /// プロパティをデフォルトに設定
        /// </summary>
        public void SetDefault()
        {
            // Resets every window setting. Each size and position goes through its double setter,
            // so every text twin is filled in as well.
            BackgroundS = null;
            BorderBrushS = null;
            BorderThickness = new Thickness(0);
            FontFamily = "";
            FontSize = double.NaN;
            FontStretch = ExFontStretches.Normal;
            FontStyle = ExFontStyles.Normal;
            FontWeight = ExFontWeights.Normal;
            ForegroundS = null;
            Height = double.NaN;
            HorizontalAlignment = HorizontalAlignment.Stretch;
            HorizontalContentAlignment = HorizontalAlignment.Left;
            // For a WPF window, a NaN Left or Top means that no position has been given.
            Left = double.NaN;
            Margin = new Thickness(0, 0, 0, 0);
            MaxHeight = double.PositiveInfinity;
            MaxWidth = double.PositiveInfinity;
            MinHeight = 0;
            MinWidth = 0;
            Name = "";
            Opacity = 1.0;
            OpacityMaskS = null;
            Padding = new Thickness(0);
            // CanResize lets the user resize and also shows the minimize and maximize buttons.
            ResizeMode = ResizeMode.CanResize;
            ShowInTaskbar = true;
            // Manual means the window takes its size from Width and Height rather than from its
            // content.
            SizeToContent = SizeToContent.Manual;
            Style = "";
            Tag = "";
            Title = "";
            ToolTip = "";
            // Paired with Left; both are NaN by default.
            Top = double.NaN;
            Topmost = false;
            VerticalAlignment = VerticalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Top;
            Width = double.NaN;
            // Manual placement takes the position from Left and Top. With both NaN, as set above,
            // WPF lets the system choose where the window goes.
            WindowStartupLocation = WindowStartupLocation.Manual;
            // A standard window frame with a single border and a title bar.
            WindowStyle = WindowStyle.SingleBorderWindow;
            ExProperty = "";
        }

        /// <summary>
        /// Computed from BackgroundS on every read; the Brush itself is never stored.
        /// </summary>
        [JsonIgnore]
        public Brush Background
        {
            get => CoreUtil.GetBrushFromString(BackgroundS);
            set => BackgroundS = PropertyUtils.GetColorBrushString(value);
        }

        public string BackgroundS { get; set; } = null!;
        [JsonIgnore]
        public Brush BorderBrush
        {
            get => CoreUtil.GetBrushFromString(BorderBrushS);
            set => BorderBrushS = PropertyUtils.GetColorBrushString(value);
        }

        public string BorderBrushS { get; set; } = null!;

        public Thickness BorderThickness { get; set; }

        public string FontFamily { get; set; } = null!;

        /// <summary>
        /// Writes _fontSizeS to the invariant text of the value.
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
        /// Reading this from JSON reparses _fontSize.
        /// </summary>
        public string? FontSizeS
        {
            get => _fontSizeS;
            set
            {
                _fontSizeS = value;
                _fontSize = PropertyUtils.ParseSize(value!);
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

        public string ForegroundS { get; set; } = null!;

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

        public string? HeightS
        {
            get => _heightS;
            set
            {
                _heightS = value;
                _height = PropertyUtils.ParseSize(value!);
            }
        }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        /// <summary>
        /// The position is stored with the same double-and-text pattern as the sizes, so NaN
        /// survives serialization.
        /// </summary>
        [JsonIgnore]
        public double Left
        {
            get => _left;
            set
            {
                _left = value;
                _leftS = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The text is parsed by the same ParseSize helper that the size fields use.
        /// </summary>
        public string? LeftS
        {
            get => _leftS;
            set
            {
                _leftS = value;
                _left = PropertyUtils.ParseSize(value!);
            }
        }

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

        public string? MaxHeightS
        {
            get => _maxHeightS;
            set
            {
                _maxHeightS = value;
                _maxHeight = PropertyUtils.ParseSize(value!);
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

        public string? MaxWidthS
        {
            get => _maxWidthS;
            set
            {
                _maxWidthS = value;
                _maxWidth = PropertyUtils.ParseSize(value!);
            }
        }

        public double MinHeight { get; set; }

        public double MinWidth { get; set; }

        public string? Name { get; set; }

        public double Opacity { get; set; }

        [JsonIgnore]
        public Brush OpacityMask
        {
            get => CoreUtil.GetBrushFromString(OpacityMaskS);
            set => OpacityMaskS = PropertyUtils.GetColorBrushString(value);
        }

        public string OpacityMaskS { get; set; } = null!;

        public Thickness Padding { get; set; }

        public ResizeMode ResizeMode { get; set; }

        public bool ShowInTaskbar { get; set; }

        public SizeToContent SizeToContent { get; set; }

        /// <summary>
        /// Here Style is a plain auto-property and does not go through SetField, unlike the text
        /// block and text box.
        /// </summary>
        public string Style { get; set; } = null!;

        /// <summary>
        /// The null! initializer still leaves it null until SetDefault runs.
        /// </summary>
        public string Tag { get; set; } = null!;

        /// <summary>
        /// A plain string; SetDefault makes it empty.
        /// </summary>
        public string Title { get; set; } = null!;

        public string ToolTip { get; set; } = null!;

        /// <summary>
        /// Position paired with TopS, with NaN as its default.
        /// </summary>
        [JsonIgnore]
        public double Top
        {
            get => _top;
            set
            {
                _top = value;
                _topS = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Parses the saved text back into _top.
        /// </summary>
        public string? TopS
        {
            get => _topS;
            set
            {
                _topS = value;
                _top = PropertyUtils.ParseSize(value!);
            }
        }

        /// <summary>
        /// A plain bool. When true, WPF keeps the window above windows that are not topmost.
        /// </summary>
        public bool Topmost { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        public VerticalAlignment VerticalContentAlignment { get; set; }

        /// <summary>
        /// Writes _widthS along with the number.
        /// </summary>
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

        /// <summary>
        /// The serialized form of Width.
        /// </summary>
        public string? WidthS
        {
            get => _widthS;
            set
            {
                _widthS = value;
                _width = PropertyUtils.ParseSize(value!);
            }
        }

        public WindowStartupLocation WindowStartupLocation { get; set; }

        public WindowStyle WindowStyle { get; set; }

        /// <summary>
        /// Declared non-nullable but has no initializer, so it is null until SetDefault runs.
        /// </summary>
        public string ExProperty { get; set; }

        /// <summary>
        /// 各値をコピーしたインスタンスを生成する際に使用
        /// </summary>
        /// <returns></returns>
        public WindowProperty ShallowCopy()
        {
            // MemberwiseClone copies every field by value, including fields declared in the base
            // class. Each field declared in this class is a number, bool, enum, Thickness or
            // string, so from these members the copy shares nothing that can be changed in place.
            return (WindowProperty)MemberwiseClone();
        }
    }

}
