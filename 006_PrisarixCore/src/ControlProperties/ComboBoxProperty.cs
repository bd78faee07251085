/*
 * Holds the settings of a WPF ComboBox as plain values for JSON storage. Brushes are stored as
 * text in the S properties and rebuilt on each read. The FontSize, Height, Width, MaxHeight and
 * MaxWidth doubles are JsonIgnore, with string twins whose setters keep both in step. The
 * parameterless constructor leaves type defaults for the serializer, while the bool constructor
 * and SetDefault load the combo box defaults. ShallowCopy returns a field-by-field duplicate.
 */
using System.Globalization;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Media;
using Prisarix.Core.Utils;

namespace Prisarix.Core.ControlProperties
{
    public class ComboBoxProperty : NotifyBase
    {
        public ComboBoxProperty() { }
        /// <summary>
        /// SetDefault runs whatever the flag's value.
        /// </summary>
        public ComboBoxProperty(bool setDefault)
        {
            SetDefault();
        }
        /// <summary>
        /// Every property declared in this class is set here. Each double size goes through its
        /// public setter so its S text is filled too, giving "NaN" for FontSize, Height and Width
        /// and "Infinity" for the two maxima.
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
            // Content starts at the top left, while the control itself stretches in both
            // directions.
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
            ToolTip = "";
            VerticalAlignment       = VerticalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Top;
            Width                   = double.NaN;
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
            // Each read calls CoreUtil.GetBrushFromString on BackgroundS, and each write stores
            // PropertyUtils.GetColorBrushString's text, so the brush itself is never kept.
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
        /// Left out of JSON since its NaN default is not a number System.Text.Json accepts by
        /// default; FontSizeS is serialized in its place.
        /// </summary>
        [JsonIgnore]
        public double FontSize {
            get => _fontSize;
            set {
                _fontSize = value;
                // The invariant culture gives "14.5" rather than a comma form, so the text is the
                // same on any machine.
                _fontSizeS = value.ToString(CultureInfo.InvariantCulture);
            }
        }        
        private string? _fontSizeS;
        public string? FontSizeS {
            get => _fontSizeS; 
            set {
                _fontSizeS = value;
                // Text from deserialization also fills the FontSize double through
                // PropertyUtils.ParseSize.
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
            // Same brush pattern as Background, stored in ForegroundS.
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
                // Null reads as 0; non-numeric text throws, so a saved "" fails the load.
                // Written in the invariant culture; text that the current culture wrote before
                // still reads.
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
        /// <summary>
        /// Paired with MaxHeightS as Height is with HeightS; its PositiveInfinity default becomes
        /// "Infinity" in the text.
        /// </summary>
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
                // Assigning the text also resets the MaxWidth double.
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
            // Same brush pattern, stored in OpacityMaskS.
            get => CoreUtil.GetBrushFromString(OpacityMaskS);
            set => OpacityMaskS = PropertyUtils.GetColorBrushString(value);
        }
        public string? OpacityMaskS { get; set; }
        // パディング
        public Thickness Padding { get; set; }
        /// <summary>
        /// Plain auto-properties such as Style and ToolTip raise no change notice from their
        /// setters.
        /// </summary>
        public string Style { get; set; }
        // ツールチップ
        public string ToolTip { get; set; }
        // 縦アラインメント
        public VerticalAlignment VerticalAlignment { get; set; }
        public VerticalAlignment VerticalContentAlignment { get; set; }
        // 幅
        private double _width;
        /// <summary>
        /// Paired with WidthS in the same way Height is with HeightS.
        /// </summary>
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
        public string? ExProperty { get; set; }

        /// <summary>
        /// MemberwiseClone copies each field, so reassigning a string, size, brush text or
        /// alignment on the copy leaves the original's value as it was.
        /// </summary>
        public ComboBoxProperty ShallowCopy()
        {
            return (ComboBoxProperty)MemberwiseClone();
        }
    }
}
