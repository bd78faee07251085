/*
 * Holds the settings of a WPF Button as plain values for JSON storage, along with Fill, Path and
 * icon-size settings. Brushes and the size doubles are JsonIgnore, and each is backed by a
 * serialized string property ending in S. The setters of a pair update each other, so the double
 * and the text stay in step. The parameterless constructor leaves type defaults for the
 * serializer, while the bool constructor and SetDefault load the button defaults. IconHeightS and
 * IconWidthS differ from the other size strings by reading empty text as NaN.
 */
using System.Globalization;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;
using Prisarix.Core.Utils;

namespace Prisarix.Core.ControlProperties
{
    public class ButtonProperty : NotifyBase
    {
        public ButtonProperty() { }
        /// <summary>
        /// SetDefault runs for either value of the flag.
        /// </summary>
        public ButtonProperty(bool setDefault)
        {
            SetDefault();
        }
        /// <summary>
        /// Every sized value goes through its double setter, so the matching S text is written as
        /// well; FontSize, Height, Width, IconHeight and IconWidth all start as NaN, with "NaN" as
        /// their texts.
        /// </summary>
        public void SetDefault()
        {
            BackgroundS             = null;
            BorderBrushS            = null;
            BorderThickness         = new Thickness(0);
            FontFamily              = "";
            FontSize                = double.NaN;   
            FontStretch             = ExFontStretches.Normal;
            FontStyle               = ExFontStyles.Normal;
            FontWeight              = ExFontWeights.Normal;
            ForegroundS             = null;  
            Height                  = double.NaN; 
            HorizontalAlignment     = HorizontalAlignment.Stretch;
            // Content is centred both ways by default, unlike the stretch used for the button's
            // own placement.
            HorizontalContentAlignment = HorizontalAlignment.Center;
            Margin                  = new Thickness(0);
            MaxHeight   = double.PositiveInfinity;  
            MaxWidth    = double.PositiveInfinity;
            MinHeight = 0;
            MinWidth = 0;
            Name = "";
            Opacity = 1.0; // 不透明
            OpacityMaskS            = null;
            Padding                 = new Thickness(0);
            Style = "";
            Tag = "";
            Title = "";
            ToolTip = "";
            VerticalAlignment       = VerticalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Center;
            Width                   = double.NaN;
            // Xaml
            FillS = null;// 図形内のブラシ
            // Path text is kept as given; nothing in this class parses or checks it.
            Path = ""; // Pathオブジェクトで使用
            IconHeight              = double.NaN;
            IconWidth               = double.NaN;
            // Ex
            ExProperty = "";
        }
        //===============================
        // バインドパス アプリプロバティ
        //===============================
        // 背景色
        [JsonIgnore]
        public Brush? Background
        {
            // Each read builds the brush anew from BackgroundS through
            // CoreUtil.GetBrushFromString, and each write replaces BackgroundS with
            // PropertyUtils.GetColorBrushString's text for the brush, so the string is the only
            // stored state.
            get => CoreUtil.GetBrushFromString(BackgroundS);
            set => BackgroundS = PropertyUtils.GetColorBrushString(value);
        }
        public string? BackgroundS { get; set; }
        // 枠色
        [JsonIgnore]
        public Brush? BorderBrush
        {
            get => CoreUtil.GetBrushFromString(BorderBrushS);
            set => BorderBrushS = PropertyUtils.GetColorBrushString(value);
        }
        public string? BorderBrushS { get; set; }
        // 枠の太さ
        public Thickness BorderThickness { get; set; }
        // フォントファミリー
        public string FontFamily { get; set; }
        // フォントサイズ
        private double _fontSize;
        /// <summary>
        /// Not serialized: NaN, the SetDefault value, is not accepted as a JSON number under
        /// System.Text.Json's default options, so FontSizeS carries the value as text.
        /// </summary>
        [JsonIgnore]
        public double FontSize {
            get => _fontSize;
            set {
                _fontSize = value;
                // The invariant culture keeps a dot as the decimal separator, so 12.5 is stored as
                // "12.5" on any machine.
                _fontSizeS = value.ToString(CultureInfo.InvariantCulture);
            }
        }        
        private string? _fontSizeS;
        public string? FontSizeS {
            get => _fontSizeS; 
            set {
                _fontSizeS = value;
                // Throws on non-numeric text. There is no empty-text fallback as in IconHeightS,
                // so a saved "" fails the load; null reads as 0.
                _fontSize = PropertyUtils.ParseSize(value);
            }
        }
        // フォントデザイン
        public ExFontStretches FontStretch { get; set; }
        /// <summary>
        /// FontStretch, FontStyle and FontWeight use the Ex types and start as Normal after
        /// SetDefault.
        /// </summary>
        public ExFontStyles FontStyle { get; set; }
        public ExFontWeights FontWeight { get; set; }
        // 前景色
        [JsonIgnore]
        public Brush? Foreground
        {
            // Foreground follows the same text-backed pattern as Background, through ForegroundS.
            get => CoreUtil.GetBrushFromString(ForegroundS);
            set => ForegroundS = PropertyUtils.GetColorBrushString(value);
        }
        public string? ForegroundS { get; set; }
        // 高さ
        private double _height;
        [JsonIgnore]
        public double Height {
            get => _height;
            set {
                _height = value;
                _heightS = value.ToString(CultureInfo.InvariantCulture);
            }
        }
        
        private string? _heightS;
        public string? HeightS {
            get => _heightS; 
            set {
                _heightS = value;
                // Assigning HeightS, as deserialization does, also sets the Height double, so
                // reading Height after a load needs no extra step.
                _height = PropertyUtils.ParseSize(value);
            }
        }
        // 横アラインメント
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public HorizontalAlignment HorizontalContentAlignment { get; set; }
        // マージン
        public Thickness Margin { get; set; }
        // 最大高さ
        private double _maxHeight;
        [JsonIgnore]
        public double MaxHeight
        {
            get => _maxHeight;
            set {
                _maxHeight = value;
                // MaxHeight set to PositiveInfinity is stored in MaxHeightS as "Infinity".
                _maxHeightS = value.ToString(CultureInfo.InvariantCulture);
            }
        }
        
        private string? _maxHeightS;
        public string? MaxHeightS {
            get => _maxHeightS; 
            set {
                _maxHeightS = value;
                // Parsing the text here also resets the MaxHeight double.
                _maxHeight = PropertyUtils.ParseSize(value);
            }
        }
        // 最大幅
        private double _maxWidth;
        [JsonIgnore]
        public double MaxWidth {
            get => _maxWidth;
            set {
                _maxWidth = value;
                _maxWidthS = value.ToString(CultureInfo.InvariantCulture);
            }
        }
        
        private string? _maxWidthS;
        public string? MaxWidthS {
            get => _maxWidthS; 
            set {
                _maxWidthS = value;
                _maxWidth = PropertyUtils.ParseSize(value);
            }
        }
        // 最小高さ
        public double MinHeight { get; set; }
        // 最小幅
        public double MinWidth { get; set; }

        // 名前
        public string Name { get; set; }
        // 透過
        public double Opacity { get; set; }
        [JsonIgnore]
        public Brush? OpacityMask
        {
            get => CoreUtil.GetBrushFromString(OpacityMaskS);
            set => OpacityMaskS = PropertyUtils.GetColorBrushString(value);
        }
        public string? OpacityMaskS { get; set; }
        // パディング
        public Thickness Padding { get; set; }
        /// <summary>
        /// Style, Tag, Title and ToolTip are plain strings; SetDefault sets them to empty text, and
        /// the parameterless constructor leaves them null.
        /// </summary>
        public string Style { get; set; }
        public string Tag { get; set; }
        // ラベルのタイトル
        public string Title { get; set; }
        // ツールチップ
        public string ToolTip { get; set; }
        // 縦アラインメント
        public VerticalAlignment VerticalAlignment { get; set; }
        public VerticalAlignment VerticalContentAlignment { get; set; }
        // 幅
        private double _width;
        [JsonIgnore]
        public double Width {
            get => _width;
            set {
                _width = value;
                _widthS = value.ToString(CultureInfo.InvariantCulture);
            }
        }
        
        private string? _widthS;
        public string? WidthS {
            get => _widthS; 
            set {
                _widthS = value;
                _width = PropertyUtils.ParseSize(value);
            }
        }
        // 図形内のブラシ
        [JsonIgnore]
        public Brush? Fill
        {
            // Fill uses the same string-backed conversion as Background, with FillS as its stored
            // form.
            get => CoreUtil.GetBrushFromString(FillS);
            set => FillS = PropertyUtils.GetColorBrushString(value);
        }
        public string? FillS { get; set; }
        // Pathオブジェクトで使用
        public string? Path { get; set; }
        private double _iconHeight;
        [JsonIgnore]
        public double IconHeight {
            get => _iconHeight;
            set {
                _iconHeight = value;
                _iconHeightS = value.ToString(CultureInfo.InvariantCulture);
            }
        }
        
        private string? _iconHeightS;
        public string? IconHeightS {
            get => _iconHeightS; 
            set {
                _iconHeightS = value;
                // Null or empty text reads as NaN, so an icon size may be left blank in saved
                // data. The reverse does not hold: NaN set through IconHeight is stored as the
                // invariant culture's NaN text, not as an empty string.
                _iconHeight = string.IsNullOrEmpty(value)
                                ? double.NaN
                                : PropertyUtils.ParseSize(value);
            }
        }
        
        private double _iconWidth;
        [JsonIgnore]
        public double IconWidth {
            get => _iconWidth;
            set {
                _iconWidth = value;
                _iconWidthS = value.ToString(CultureInfo.InvariantCulture);
            }
        }
        
        private string? _iconWidthS;
        public string? IconWidthS {
            get => _iconWidthS; 
            set {
                _iconWidthS = value;
                // Same rule as IconHeightS: "" or null gives NaN without calling ParseSize, and
                // any other text goes to ParseSize.
                _iconWidth = string.IsNullOrEmpty(value)
                                ? double.NaN
                                : PropertyUtils.ParseSize(value);
            }
        }
        // 拡張属性
        public string? ExProperty { get; set; }

        /// <summary>
        /// MemberwiseClone copies each field; the brushes, sizes, alignments and texts declared
        /// here are held in strings, doubles, WPF enums or Thickness structs, so reassigning them
        /// on the copy leaves the original untouched.
        /// </summary>
        public ButtonProperty ShallowCopy()
        {
            return (ButtonProperty)MemberwiseClone();
        }
    }
}
