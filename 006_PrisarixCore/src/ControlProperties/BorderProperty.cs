/*
 * Holds the settings of a WPF Border as plain values for JSON storage. Brushes and the Height,
 * Width, MaxHeight and MaxWidth doubles are marked JsonIgnore, and each is paired with a string
 * property ending in S that is serialized instead. Every setter in a pair rewrites the other, so
 * both forms agree whichever side was assigned last. The parameterless constructor leaves all
 * values at their type defaults for the serializer to fill, while the bool constructor and
 * SetDefault load the control's defaults. ShallowCopy returns a field-by-field duplicate.
 */
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Media;
using Prisarix.Core.Utils;

/// <summary>
/// Border
/// </summary>
namespace Prisarix.Core.ControlProperties
{
    public class BorderProperty : NotifyBase
    {

        public BorderProperty()
        {
              
        }

        /// <summary>
        /// The flag is not read: SetDefault runs whether true or false is passed.
        /// </summary>
        public BorderProperty(bool setDefault)
        {
            SetDefault();
        }
            
        /// <summary>
        /// Sizes and brushes go through their public setters rather than the backing fields, so the
        /// S strings are written too. Height = NaN leaves HeightS as "NaN", and MaxHeight =
        /// PositiveInfinity leaves MaxHeightS as "Infinity", which are the invariant culture's
        /// texts.
        /// </summary>
        public void SetDefault()
        {            
            BackgroundS       = null;
            BorderBrushS        = null;
            BorderThickness     = new Thickness(0);
            CornerRadius        = new CornerRadius(0,0,0,0);
            Height              = double.NaN;  
            HorizontalAlignment = HorizontalAlignment.Stretch;
            Margin              = new Thickness(0);
            MaxHeight           = double.PositiveInfinity;  
            MaxWidth            = double.PositiveInfinity;
            MinHeight           = 0;
            MinWidth            = 0;
            Name                = "";
            Opacity             = 1.0;
            OpacityMaskS        = null;
            Padding             = new Thickness(0);
            Style               = "";
            Tag                 = "";
            ToolTip             = "";
            VerticalAlignment   = VerticalAlignment.Stretch;
            Width               = double.NaN;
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
            // Nothing is cached: each read rebuilds a Brush from BackgroundS through
            // CoreUtil.GetBrushFromString, and each write stores the text that
            // PropertyUtils.GetColorBrushString makes of the brush.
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
        // 枠の丸み
        public CornerRadius CornerRadius { get; set; }
        // 高さ
        private double _height;
        /// <summary>
        /// System.Text.Json rejects NaN and infinity as JSON numbers by default, and this value is
        /// NaN after SetDefault, so HeightS carries it as text instead.
        /// </summary>
        [JsonIgnore]
        public double Height {
            get => _height;
            set {
                _height = value;
                // Setting the field, not HeightS, avoids parsing back the text just written.
                _heightS = value.ToString(CultureInfo.InvariantCulture);
            }
        }
        
        private string? _heightS;
        public string? HeightS {
            get => _heightS; 
            set {
                _heightS = value;
                // Null reads as 0; text that is not a number throws, and fails the load. Sizes are
                // written in the invariant culture, so 32.5 is stored as "32.5" and reads back the
                // same under any culture, as does text written before under the current culture.
                _height = PropertyUtils.ParseSize(value);
            }
        }
        // 横アラインメント
        public HorizontalAlignment HorizontalAlignment { get; set; }
        // マージン
        public Thickness Margin { get; set; }
        // 最大高さ
        private double _maxHeight;
        /// <summary>
        /// Paired with MaxHeightS exactly as Height is with HeightS.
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
        
        /// <summary>
        /// Like MaxHeightS: parsing the text also resets the MaxWidth double.
        /// </summary>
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
        /// <summary>
        /// Same text-backed scheme as Background, stored in OpacityMaskS.
        /// </summary>
        [JsonIgnore]
        public Brush? OpacityMask
        {
            get => CoreUtil.GetBrushFromString(OpacityMaskS);
            set => OpacityMaskS = PropertyUtils.GetColorBrushString(value);
        }
        public string? OpacityMaskS { get; set; }
        // パディング
        public Thickness Padding { get; set; }
        
        public string? Style { get; set; }
        public string? Tag { get; set; }
        // ツールチップ
        public string? ToolTip { get; set; }
        // 縦アラインメント
        public VerticalAlignment VerticalAlignment { get; set; }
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
        // 拡張属性
        public string? ExProperty { get; set; }

        /// <summary>
        /// MemberwiseClone copies every field, and those declared here are strings, numbers, enums
        /// and the Thickness and CornerRadius structs, so assigning a property on the copy leaves
        /// the original unchanged.
        /// </summary>
        public BorderProperty ShallowCopy()
        {
            return (BorderProperty)MemberwiseClone();
        }
    }
}
