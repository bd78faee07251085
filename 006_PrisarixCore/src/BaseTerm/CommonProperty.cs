/*
 * Holds per-field display settings shared by a term's detail, list and history views, as an object
 * written to and read from JSON. Most setters go through SetField from NotifyBase, but the two
 * validation flags and the three size pairs bypass it. Each size is kept twice: a Double for code
 * and a string for JSON. The Double is marked JsonIgnore, so only the string is written and read
 * back. Writing either half of a pair rewrites the other, so whichever was assigned last decides
 * both.
 */
using System.Globalization;
using System.Text.Json.Serialization;
using Prisarix.Core.ControlProperties;

namespace Prisarix.Core.BaseTerm
{
    public class CommonProperty : NotifyBase
    {
        public String FieldStyle
        {
            get => _fieldStyle;
            set => SetField(ref _fieldStyle, value);
        }
        private String _fieldStyle;


        public String LabelStyle
        {
            get => _labelStyle;
            set => SetField(ref _labelStyle, value);
        }
        private String _labelStyle;


        /// <summary>
        /// Plain auto-properties: changes to these two do not pass through SetField.
        /// </summary>
        public Boolean NotifyOnValidationError { get; set; }
        public Boolean ValidatesOnExceptions { get; set; }


        public FieldSizeTypes FieldSizeType
        {
            get => _fieldSizeType;
            set => SetField(ref _fieldSizeType, value);
        }
        private FieldSizeTypes _fieldSizeType;


        /// <summary>
        /// Code-facing width. Assigning 2.5 stores 2.5 here and "2.5" in ColumnWidthS, written with
        /// the invariant culture, so a comma-decimal locale still gives a dot. Neither setter of
        /// the pair calls SetField.
        /// </summary>
        [JsonIgnore]
        public Double ColumnWidth
        {
            get => _columnWidth;
            set
            {
                _columnWidth = value;
                _columnWidthS = value.ToString(CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Serialized half of the pair; deserialization sets this and so refills ColumnWidth. A new
        /// instance has ColumnWidth 0 but ColumnWidthS null until one of them is assigned.
        /// </summary>
        public String ColumnWidthS
        {
            get => _columnWidthS;
            set
            {
                _columnWidthS = value;
                // Null or empty gives 0. Other text that is no number throws
                // FormatException, whether it is assigned or deserialized.
                _columnWidth = String.IsNullOrEmpty(value) ? 0 : PropertyUtils.ParseSize(value);
            }
        }
        private Double _columnWidth;
        private String _columnWidthS;


        /// <summary>
        /// Same paired scheme as ColumnWidth: setting the Double writes DetailFieldWidthS in
        /// invariant form, and the string side is the one that reaches JSON.
        /// </summary>
        [JsonIgnore]
        public Double DetailFieldWidth
        {
            get => _detailFieldWidth;
            set
            {
                _detailFieldWidth = value;
                _detailFieldWidthS = value.ToString(CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Setting "" leaves DetailFieldWidthS as "" while DetailFieldWidth becomes 0, so the
        /// string is not normalized to "0".
        /// </summary>
        public String DetailFieldWidthS
        {
            get => _detailFieldWidthS;
            set
            {
                _detailFieldWidthS = value;
                _detailFieldWidth = String.IsNullOrEmpty(value) ? 0 : PropertyUtils.ParseSize(value);
            }
        }
        private Double _detailFieldWidth;
        private String _detailFieldWidthS;


        /// <summary>
        /// Third size pair, built exactly like DetailFieldWidth, for the detail field's height.
        /// </summary>
        [JsonIgnore]
        public Double DetailFieldHeight
        {
            get => _detailFieldHeight;
            set
            {
                _detailFieldHeight = value;
                _detailFieldHeightS = value.ToString(CultureInfo.InvariantCulture);
            }
        }
        public String DetailFieldHeightS
        {
            get => _detailFieldHeightS;
            set
            {
                _detailFieldHeightS = value;
                _detailFieldHeight = String.IsNullOrEmpty(value) ? 0 : PropertyUtils.ParseSize(value);
            }
        }
        private Double _detailFieldHeight;
        private String _detailFieldHeightS;


        public TermWrapTypes TermWrapType
        {
            get => _termWrapTypes;
            set => SetField(ref _termWrapTypes, value);
        }
        private TermWrapTypes _termWrapTypes;


        public Boolean IsAddPreNewLine
        {
            get => _isAddPreNewLine;
            set => SetField(ref _isAddPreNewLine, value);
        }
        private Boolean _isAddPreNewLine;


        public Boolean IsAddPostNewLine
        {
            get => _isAddPostNewLine;
            set => SetField(ref _isAddPostNewLine, value);
        }
        private Boolean _isAddPostNewLine;


        public Boolean AllowSorting
        {
            get => _allowSorting;
            set => SetField(ref _allowSorting, value);
        }
        private Boolean _allowSorting;


        public Boolean AllowGrouping
        {
            get => _allowGrouping;
            set => SetField(ref _allowGrouping, value);
        }

        private Boolean _allowGrouping;


        public Boolean IsEnabledTextShort
        {
            get => _isEnabledTextShort;
            set => SetField(ref _isEnabledTextShort, value);
        }
        private Boolean _isEnabledTextShort;


        public Boolean IsEnabledTextShortOnHistory
        {
            get => _isEnabledTextShortOnHistory;
            set => SetField(ref _isEnabledTextShortOnHistory, value);
        }
        private Boolean _isEnabledTextShortOnHistory;


        /// <summary>
        /// Starts at 100 rather than 0, so a new instance keeps 100, and so does JSON that omits
        /// this key.
        /// </summary>
        private Int32 _textShortMaxLengthOnHistory = 100;
        public Int32 TextShortMaxLengthOnHistory
        {
            get => _textShortMaxLengthOnHistory;
            set => SetField(ref _textShortMaxLengthOnHistory, value);
        }



        public Boolean IsReadOnly
        {
            get => _isReadOnly;
            set => SetField(ref _isReadOnly, value);
        }
        private Boolean _isReadOnly;


        public Boolean IsEnabledCategorySelector
        {
            get => _isEnabledCategorySelector;
            set => SetField(ref _isEnabledCategorySelector, value);
        }
        private Boolean _isEnabledCategorySelector;


        /// <summary>
        /// ConverterType and ConverterParameter are only stored here; nothing in this class applies
        /// them.
        /// </summary>
        public ConverterTypes ConverterType
        {
            get => _converterType;
            set => SetField(ref _converterType, value);
        }
        private ConverterTypes _converterType;


        public string ConverterParameter
        {
            get => _converterParameter;
            set => SetField(ref _converterParameter, value);
        }
        private string _converterParameter;


    }
}
