/*
 * Holds per-term display settings for the list, detail and history screens: formatting flags, a
 * format string, alignment, font, sizes, line height, weight, tooltip and colors. Every backing
 * field is written through NotifyBase.SetField. Three derived values, FontFamily, ForgroundBrush
 * and BackgroundBrush, are rebuilt inside the setters of FontFamilyString, Forground and
 * Background. They also carry XmlIgnore on their public properties, so only the source string and
 * colors would be written by XmlSerializer. The derived objects are rebuilt whenever those setters
 * run, including during deserialization.
 */
using System.Windows;
using System.Windows.Media;

namespace Prisarix.Core.BaseTerm
{
    public class TermExData : NotifyBase
    {
        /// <summary>
        /// 明細画面のみで利用するプロパティ
        /// trueの場合用語情報を整形して表示
        /// - NumericUpDown のみで使われてている。他のコントロールでは利用していない
        /// - 明細画面でのみ利用し、一覧表示および履歴画面では利用しない
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool _isAvailableFormatting;
        public bool IsAvailableListFormatting { get => _isAvailableFormatting; set => SetField(ref _isAvailableFormatting, value); }

        /// <summary>
        /// trueの場合用語情報を整形して表示
        /// - NumericUpDown, TextBox, MaskEdit
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool _isAvailableDetailFormatting;
        public bool IsAvailableDetailFormatting { get => _isAvailableDetailFormatting; set => SetField(ref _isAvailableDetailFormatting, value); }

        /// <summary>
        /// trueの場合用語情報を整形して表示
        /// - NumericUpDown, TextBox, MaskEdit
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool _isAvailableHistoryFormatting;
        public bool IsAvailableHistoryFormatting { get => _isAvailableHistoryFormatting; set => SetField(ref _isAvailableHistoryFormatting, value); }

        /// <summary>
        /// 整形された表示文字列定義
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string _stringFormat;
        public string StringFormat { get => _stringFormat; set => SetField(ref _stringFormat, value); }

        /// <summary>
        /// TextBlockの横配置
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private TextAlignment _textAlignment;
        public TextAlignment TextAlignment { get => _textAlignment; set => SetField(ref _textAlignment, value); }

        /// <summary>
        /// 表示するの横配置
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private HorizontalAlignment _horizontalAlignment;
        public HorizontalAlignment HorizontalAlignment { get => _horizontalAlignment; set => SetField(ref _horizontalAlignment, value); }

        /// <summary>
        /// 表示するフォント
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string _fontFamilyString;
        public string FontFamilyString
        {
            get => _fontFamilyString;
            set
            {
                SetField(ref _fontFamilyString, value); 
                // FontFamily is rebuilt after SetField on every assignment, even when the string
                // is unchanged. A null name would make the WPF FontFamily constructor throw, so
                // this setter needs a non-null value.
                FontFamily = new(value);
            }
        }
        /// <summary>
        /// Within this class only the FontFamilyString setter assigns this, so it stays null until
        /// that setter has run once.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public FontFamily FontFamily { get; set; }

        /// <summary>
        /// リストで表示するフォントサイズ
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private double _fontSizeList;
        /// <summary>
        /// Each screen has its own size (list, detail and history), and nothing here keeps the
        /// three in step.
        /// </summary>
        public double FontSizeList { get => _fontSizeList; set => SetField(ref _fontSizeList, value); }

        /// <summary>
        /// 明細で表示するフォントサイズ
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private double _fontSizeDetail;
        public double FontSizeDetail { get => _fontSizeDetail; set => SetField(ref _fontSizeDetail, value); }

        /// <summary>
        /// 履歴画面で表示するフォントサイズ
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private double _fontSizeHistory;
        public double FontSizeHistory { get => _fontSizeHistory; set => SetField(ref _fontSizeHistory, value); }

        /// <summary>
        /// 表示する文字の行間
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private double _lineHeight;
        public double LineHeight { get => _lineHeight; set => SetField(ref _lineHeight, value); }

        /// <summary>
        /// 太字で表示する場合true
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool _isBold;
        public bool IsBold { get => _isBold; set => SetField(ref _isBold, value); }

        /// <summary>
        /// ToolTip
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string _toolTip;
        public string ToolTip { get => _toolTip; set => SetField(ref _toolTip, value); }

        /// <summary>
        /// 表示する文字の色
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private Color _forground;
        public Color Forground {
            get => _forground;
            set
            {
                SetField(ref _forground, value);
                // For an sRGB color, Color.ToString yields an ARGB hex string, for example
                // #FFFF0000 for opaque red, which is handed to Setting.Globals.GetSolidColorBrush.
                // The brush is replaced on every assignment, whatever SetField decides about the
                // value.
                ForgroundBrush = Setting.Globals.GetSolidColorBrush(value.ToString());
            }
        }
        /// <summary>
        /// Null until Forground is first assigned; a color left at its default never produces a
        /// brush.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush ForgroundBrush { get; set; }

        /// <summary>
        /// 文字の背景色
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private Color _background;
        public Color Background
        {
            get => _background;
            set
            {
                SetField(ref _background, value);
                // Same rebuild as Forground, so this brush always reflects the most recently
                // assigned background color.
                BackgroundBrush = Setting.Globals.GetSolidColorBrush(value.ToString());
            }
        }
        /// <summary>
        /// Null until Background is first assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush BackgroundBrush { get; set; }
    }
}
