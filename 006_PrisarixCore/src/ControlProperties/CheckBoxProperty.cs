/*
 * Holds the settings of a WPF CheckBox as plain values for JSON storage, with Content as its text
 * and SizeScale as an extra number. As in the other control property classes here, brushes and
 * size doubles are JsonIgnore and stored through string properties ending in S, whose setters keep
 * both forms in step. The parameterless constructor leaves type defaults for the serializer to
 * fill, and the bool constructor and SetDefault load the check box defaults.
 */
using System.Globalization;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;
using Prisarix.Core.Utils;

namespace Prisarix.Core.ControlProperties
{
    public class CheckBoxProperty : NotifyBase
    {
        public CheckBoxProperty() { }
        /// <summary>
        /// The flag is ignored; SetDefault runs either way.
        /// </summary>
        public CheckBoxProperty(bool setDefault)
        {
            SetDefault();
        }
        public void SetDefault()
        {
            BackgroundS             = null;
            BorderBrushS            = null;
            // The border starts one unit thick on each side, where Border, Button and ComboBox
            // default to zero.
            BorderThickness         = new Thickness(1,1,1,1);
            Content                 = "";
            FontFamily              = "";
            FontSize                = double.NaN;   
            FontStretch             = ExFontStretches.Normal;
            FontStyle               = ExFontStyles.Normal;
            FontWeight              = ExFontWeights.Normal;
            ForegroundS             = null;  
            Height                  = double.NaN;    
            HorizontalAlignment     = HorizontalAlignment.Stretch;
            HorizontalContentAlignment = HorizontalAlignment.Left;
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
            ToolTip = "";
            VerticalAlignment       = VerticalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Top;
            Width                   = double.NaN;
            // Ex
            SizeScale = 1.0;
            ExProperty = "";
        }

        //===============================
        // バインドパス アプリプロバティ
        //===============================
        // 背景色
        [JsonIgnore]
        public Brush? Background
        {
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
        /// <summary>
        /// Content is plain text here; SetDefault clears it to empty.
        /// </summary>
        public string Content { get; set; }
        // フォントファミリー
        public string FontFamily { get; set; }
        
        // フォントサイズ
        private double _fontSize;
        [JsonIgnore]
        public double FontSize {
            get => _fontSize;
            set {
                _fontSize = value;
                // Written in the invariant culture, so a NaN font size from SetDefault is stored
                // as "NaN".
                _fontSizeS = value.ToString(CultureInfo.InvariantCulture);
            }
        }        
        private string? _fontSizeS;
        public string? FontSizeS {
            get => _fontSizeS; 
            set {
                _fontSizeS = value;
                // Null reads as 0; non-numeric text throws, so a saved "" fails the load.
                // Sizes are written in the invariant culture; text that the current culture wrote
                // before still reads.
                _fontSize = PropertyUtils.ParseSize(value);
            }
        }

        // フォントデザイン
        public ExFontStretches FontStretch { get; set; }
        public ExFontStyles FontStyle { get; set; }
        public ExFontWeights FontWeight { get; set; }
        // 前景色
        [JsonIgnore]
        public Brush? Foreground
        {
            // Same text-backed brush pattern as Background, through ForegroundS.
            get => CoreUtil.GetBrushFromString(ForegroundS);
            set => ForegroundS = PropertyUtils.GetColorBrushString(value);
        }
        public string? ForegroundS { get; set; }
        // 高さ
        private double _height;
        /// <summary>
        /// Excluded from JSON because NaN, its SetDefault value, is not a valid JSON number under
        /// System.Text.Json's default options; HeightS is serialized in its place.
        /// </summary>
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
                // Parsing on set means a deserialized HeightS also fills the Height double.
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
                _maxHeightS = value.ToString(CultureInfo.InvariantCulture);
            }
        }
        
        private string? _maxHeightS;
        public string? MaxHeightS {
            get => _maxHeightS; 
            set {
                _maxHeightS = value;
                // The MaxHeight double follows whatever PropertyUtils.ParseSize makes of this
                // text.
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
        /// Only Style's setter routes through NotifyBase.SetField, which receives this field by
        /// reference; every other setter in this class is a direct assignment with no change notice
        /// of its own.
        /// </summary>
        private string? _style;
        public string? Style {
            get => _style; 
            set => SetField(ref _style, value);
        }
        public string Tag { get; set; }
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
                // As with HeightS, assigning the text also sets the Width double.
                _width = PropertyUtils.ParseSize(value);
            }
        }
        /// <summary>
        /// An extra scale factor stored with the other settings; nothing in this class applies it
        /// to the sizes.
        /// </summary>
        public double SizeScale { get; set; }
        /// <summary>
        /// Free-form extension text, set to empty by SetDefault.
        /// </summary>
        public string? ExProperty { get; set; }
        
    }
}
