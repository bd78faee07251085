/*
 * Holds a content element's layout and style settings in serializable form. Brushes persist as
 * color text in S strings and several double sizes as invariant-culture text in S twins. The Brush
 * and double views are marked JsonIgnore and are either rebuilt from that text or written into it.
 * The bool constructor starts from SetDefault's values, while the parameterless one leaves strings
 * null and numbers 0. Style is the only property whose setter goes through the base class's
 * SetField; the others only assign fields.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Text.Json.Serialization;
using Prisarix.Core.Utils;

namespace Prisarix.Core.ControlProperties
{
    public class LabelProperty : NotifyBase
    {
        public LabelProperty()
        {
        }

        /// <summary>
        /// setDefault is never read, so false also applies the defaults.
        /// </summary>
        public LabelProperty(bool setDefault)
        {
            SetDefault();
        }

        /// <summary>
        /// Starts with every brush text null, and with FontSize, Height and Width at NaN, so their
        /// S twins hold "NaN". Style is set to empty text here, and that assignment passes through
        /// SetField like any later one.
        /// </summary>
        public void SetDefault()
        {
            BackgroundS = null;
            BorderBrushS = null;
            BorderThickness = new Thickness(0);
            ContentStringFormat = "";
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
            MaxWidth = double.PositiveInfinity;
            MinHeight = 0;
            MinWidth = 0;
            Name = "";
            Opacity = 1;
            OpacityMaskS = null;
            Padding = new Thickness(0);
            Style = "";
            Tag = "";
            ToolTip = "";
            VerticalAlignment = VerticalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Top;
            Width = double.NaN;
            ExProperty = "";
        }

        /// <summary>
        /// The getter turns BackgroundS into a brush through CoreUtil.GetBrushFromString. The
        /// setter keeps only SolidColorBrush text and stores null for any other brush. BorderBrush,
        /// Foreground and OpacityMask behave the same way.
        /// </summary>
        [JsonIgnore]
        public Brush Background { get { return CoreUtil.GetBrushFromString(BackgroundS); } set { BackgroundS = PropertyUtils.GetColorBrushString(value); } }
        public string BackgroundS { get; set; }
        [JsonIgnore]
        public Brush BorderBrush { get { return CoreUtil.GetBrushFromString(BorderBrushS); } set { BorderBrushS = PropertyUtils.GetColorBrushString(value); } }
        public string BorderBrushS { get; set; }
        public Thickness BorderThickness { get; set; }
        public string ContentStringFormat { get; set; }
        public string FontFamily { get; set; }

        private double _fontSize;
        private string _fontSizeS;
        /// <summary>
        /// FontSize = 14.5 stores FontSizeS "14.5" whatever the current culture is, because the
        /// text is written with InvariantCulture.
        /// </summary>
        [JsonIgnore]
        public double FontSize { get { return _fontSize; } set { _fontSize = value; _fontSizeS = value.ToString(CultureInfo.InvariantCulture); } }
        /// <summary>
        /// The parse throws on empty text; null reads as 0. FontSizeS holds a number written in the
        /// invariant culture, or one that the current culture wrote before.
        /// </summary>
        public string FontSizeS { get { return _fontSizeS; } set { _fontSizeS = value; _fontSize = PropertyUtils.ParseSize(value); } }
 
        public ExFontStretches FontStretch { get; set; }
        public ExFontStyles FontStyle { get; set; }
        public ExFontWeights FontWeight { get; set; }
        [JsonIgnore]
        public Brush Foreground { get { return CoreUtil.GetBrushFromString(ForegroundS); } set { ForegroundS = PropertyUtils.GetColorBrushString(value); } }
        public string ForegroundS { get; set; }

        private double _height;
        private string _heightS;
        [JsonIgnore]
        public double Height { get { return _height; } set { _height = value; _heightS = value.ToString(CultureInfo.InvariantCulture); } }
        public string HeightS { get { return _heightS; } set { _heightS = value; _height = PropertyUtils.ParseSize(value); } }
 
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public HorizontalAlignment HorizontalContentAlignment { get; set; }
        public Thickness Margin { get; set; }

        private double _maxHeight;
        private string _maxHeightS;
        /// <summary>
        /// SetDefault's PositiveInfinity stores MaxHeightS "Infinity", which ParseSize reads back
        /// as PositiveInfinity. MaxWidth works the same way.
        /// </summary>
        [JsonIgnore]
        public double MaxHeight { get { return _maxHeight; } set { _maxHeight = value; _maxHeightS = value.ToString(CultureInfo.InvariantCulture); } }
        public string MaxHeightS { get { return _maxHeightS; } set { _maxHeightS = value; _maxHeight = PropertyUtils.ParseSize(value); } }
 
        private double _maxWidth;
        private string _maxWidthS;
        [JsonIgnore]
        public double MaxWidth { get { return _maxWidth; } set { _maxWidth = value; _maxWidthS = value.ToString(CultureInfo.InvariantCulture); } }
        public string MaxWidthS { get { return _maxWidthS; } set { _maxWidthS = value; _maxWidth = PropertyUtils.ParseSize(value); } }
 
        /// <summary>
        /// MinHeight, MinWidth and Opacity have no text twin and are saved as plain numbers.
        /// </summary>
        public double MinHeight { get; set; }
        public double MinWidth { get; set; }
        public string Name { get; set; }
        public double Opacity { get; set; }
        [JsonIgnore]
        public Brush OpacityMask { get { return CoreUtil.GetBrushFromString(OpacityMaskS); } set { OpacityMaskS = PropertyUtils.GetColorBrushString(value); } }
        public string OpacityMaskS { get; set; }
        public Thickness Padding { get; set; }

        private string _style;

        /// <summary>
        /// Assigns through the base class's SetField rather than a plain field write. No other
        /// setter here calls into NotifyBase, so a change to any other property does not go through
        /// it.
        /// </summary>
        public string Style
        {
            get => _style;
            set => SetField(ref _style, value);
        }
        public string Tag { get; set; }
        public string ToolTip { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public VerticalAlignment VerticalContentAlignment { get; set; }

        private double _width;
        private string _widthS;
        [JsonIgnore]
        public double Width { get { return _width; } set { _width = value; _widthS = value.ToString(CultureInfo.InvariantCulture); } }
        public string WidthS { get { return _widthS; } set { _widthS = value; _width = PropertyUtils.ParseSize(value); } }

        public string ExProperty { get; set; }

    }
}
