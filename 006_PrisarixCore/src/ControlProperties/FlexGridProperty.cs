/*
 * Holds the layout and style settings of a grid from C1.WPF.Grid in a form that serializes to
 * JSON. Brushes are kept as color text, several double sizes as invariant-culture text in an S
 * twin, and each default row or column size as text that its setter turns into a GridLength. The
 * Brush and double views are marked JsonIgnore, and the GridLengths are also marked NotMapped, so
 * only the text and the plain values are saved. Setting a text property rebuilds the view it
 * feeds. The bool constructor starts from SetDefault's values, and ShallowCopy gives a copy whose
 * later property changes do not reach the source.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations.Schema;
using Prisarix.Core.Utils;
using C1.WPF.Grid;

namespace Prisarix.Core.ControlProperties
{
    public class FlexGridProperty : NotifyBase
    {
        /// <summary>
        /// Backing text for the five Default...String properties. Each setter stores its text here
        /// first and then recomputes the matching GridLength, so the text is what persists and the
        /// GridLength follows the last text set through the setter.
        /// </summary>
        private string _defaultColumnHeaderRowHeightString;
        private string _defaultColumnWidthString;
        private string _defaultGroupRowHeightString;
        private string _defaultRowHeaderColumnWidthString;
        private string _defaultRowHeightString;

        /// <summary>
        /// Leaves all fields at their type defaults, so strings are null and numbers 0 until set.
        /// Properties absent from saved JSON keep those values rather than the ones SetDefault
        /// assigns.
        /// </summary>
        public FlexGridProperty()
        {
        }

        /// <summary>
        /// The setDefault value is never read: false fills in the defaults just as true does.
        /// </summary>
        public FlexGridProperty(bool setDefault)
        {
            SetDefault();
        }

        /// <summary>
        /// Assigns the starting values. Doubles that have an S twin are set through the double
        /// property, so the twin gets its text as well: Height = double.NaN stores HeightS "NaN"
        /// and MaxWidth = double.PositiveInfinity stores MaxWidthS "Infinity", and ParseSize reads
        /// both back unchanged. Each Default...String assignment also recomputes its GridLength,
        /// and each brush is given as ARGB text, such as "#FFF5F5F5", or as null.
        /// </summary>
        public void SetDefault()
        {
            AllowResizing = GridAllowResizing.Both;
            BackgroundS = "#FFF5F5F5";
            BorderBrushS = "#FF838D91";
            // Thickness takes left, top, right, bottom, so this is a one-unit border along the top
            // edge only.
            BorderThickness = new Thickness(0, 1, 0, 0);
            CellPadding = new Thickness(0);
            ColumnHeaderBackgroundS = "#FFF0F0F0";
            ColumnHeaderFontFamily = "";
            // ColumnHeaderFontSize and RowHeaderFontSize start at NaN, so their S twins start as
            // the text "NaN", while FontSize starts at 12.
            ColumnHeaderFontSize = double.NaN;
            ColumnHeaderFontStyle = ExFontStyles.Normal;
            ColumnHeaderFontWeight = ExFontWeights.Bold;
            ColumnHeaderForegroundS = "#FF444444";
            // A null brush text serializes as null, and the Brush view then holds whatever
            // CoreUtil.GetBrushFromString returns for null.
            ColumnHeaderGridLinesBrushS = null;
            ColumnHeaderGridLinesVisibility = GridLinesVisibility.All;
            ColumnHeaderSelectedBackgroundS = null;
            ColumnHeaderSelectedForegroundS = null;
            CursorBackgroundS = "#FFD2EAF5";
            CursorForegroundS = null;
            // The text "24" is converted by CoreUtil.GetGridLengthFromString into
            // DefaultColumnHeaderRowHeight. The empty strings below go through the same conversion
            // for their GridLengths.
            DefaultColumnHeaderRowHeightString = "24";
            DefaultColumnWidthString = "";
            DefaultGroupRowHeightString = "24";
            DefaultRowHeaderColumnWidthString = "";
            DefaultRowHeightString = "";
            FontFamily = "";
            FontSize = 12;
            FontStretch = ExFontStretches.Normal;
            FontStyle = ExFontStyles.Normal;
            FontWeight = ExFontWeights.Normal;
            ForegroundS = null;
            FrozenColumns = 0;
            FrozenLinesBrushS = "#FF838D91";
            FrozenRows = 0;
            GridLinesBrushS = "#FFE9E9E9";
            GridLinesVisibility = GridLinesVisibility.Horizontal;
            GridLinesWidth = 1;
            HeadersVisibility = GridHeadersVisibility.All;
            Height = double.NaN;
            HorizontalAlignment = HorizontalAlignment.Stretch;
            HorizontalContentAlignment = HorizontalAlignment.Left;
            IsAnimated = true;
            IsReadOnly = false;
            Margin = new Thickness(0);
            MaxColumnWidth = double.PositiveInfinity;
            MaxHeight = double.PositiveInfinity;
            MaxRowHeight = double.PositiveInfinity;
            MaxWidth = double.PositiveInfinity;
            MinHeight = 0;
            MinRowHeight = 24;
            MinWidth = 0;
            Name = "";
            Opacity = 1f;
            OpacityMaskS = null;
            Padding = new Thickness(0);
            RowBackgroundS = "#FFFFFFFF";
            RowForegroundS = null;
            RowHeaderBackgroundS = "#FFF0F0F0";
            RowHeaderFontFamily = "";
            RowHeaderFontSize = double.NaN;
            RowHeaderFontStyle = ExFontStyles.Normal;
            RowHeaderFontWeight = ExFontWeights.Normal;
            RowHeaderForegroundS = "#FF444444";
            RowHeaderGridLinesBrushS = "#FFE0E0E0";
            RowHeaderGridLinesVisibility = GridLinesVisibility.All;
            RowHeaderSelectedBackgroundS = null;
            RowHeaderSelectedForegroundS = null;
            SelectionBackgroundS = "#FFA7D5EF";
            SelectionForegroundS = null;
            SelectionMode = GridSelectionMode.RowRange;
            ShowSort = true;
            Style = "NormalGridStyle";
            Tag = "";
            ToolTip = "";
            TopLeftCellBackgroundS = null;
            TopLeftHeaderGridLinesBrushS = "#FFE0E0E0";
            TopLeftHeaderGridLinesVisibility = GridLinesVisibility.All;
            VerticalAlignment = VerticalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Top;
            VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            Width = double.NaN;
            ExProperty = "";
        }

        public GridAllowResizing AllowResizing { get; set; }
        /// <summary>
        /// Each Brush property paired with an S string works this way. The getter builds a brush
        /// from the stored text through CoreUtil.GetBrushFromString. The setter stores
        /// PropertyUtils.GetColorBrushString, which is the brush's ToString for a SolidColorBrush
        /// (an ARGB text such as "#FFF5F5F5") and null for null or any other brush type. Assigning
        /// a gradient or image brush therefore stores null, and only the S text is serialized.
        /// </summary>
        [JsonIgnore]
        public Brush Background { get { return CoreUtil.GetBrushFromString(BackgroundS); } set { BackgroundS = PropertyUtils.GetColorBrushString(value); } }
        public string BackgroundS { get; set; }
        [JsonIgnore]
        public Brush BorderBrush { get { return CoreUtil.GetBrushFromString(BorderBrushS); } set { BorderBrushS = PropertyUtils.GetColorBrushString(value); } }
        public string BorderBrushS { get; set; }
        /// <summary>
        /// Thickness is a struct, so each get returns a copy. Changing one side means assigning a
        /// whole new Thickness.
        /// </summary>
        public Thickness BorderThickness { get; set; }
        public Thickness CellPadding { get; set; }
        [JsonIgnore]
        public Brush ColumnHeaderBackground { get { return CoreUtil.GetBrushFromString(ColumnHeaderBackgroundS); } set { ColumnHeaderBackgroundS = PropertyUtils.GetColorBrushString(value); } }
        public string ColumnHeaderBackgroundS { get; set; }
        public string ColumnHeaderFontFamily { get; set; }

        /// <summary>
        /// Each double with an S twin follows this pattern. Setting the double writes its
        /// invariant-culture text into the twin, and setting the twin parses it back through
        /// PropertyUtils.ParseSize, which also reads text written before under the current culture.
        /// An empty or non-numeric twin makes the parse throw and a null one reads as 0, so a twin
        /// cannot be cleared, only replaced by another number.
        /// </summary>
        private double _columnHeaderFontSize;
        private string _columnHeaderFontSizeS;
        /// <summary>
        /// JsonIgnore keeps the double out of JSON, and ColumnHeaderFontSizeS below is what is
        /// saved, so a NaN size travels as the text "NaN".
        /// </summary>
        [JsonIgnore]
        public double ColumnHeaderFontSize { get { return _columnHeaderFontSize; } set { _columnHeaderFontSize = value; _columnHeaderFontSizeS = value.ToString(CultureInfo.InvariantCulture); } }
        public string ColumnHeaderFontSizeS { get { return _columnHeaderFontSizeS; } set { _columnHeaderFontSizeS = value; _columnHeaderFontSize = PropertyUtils.ParseSize(value); } }
 
        public ExFontStyles ColumnHeaderFontStyle { get; set; }
        public ExFontWeights ColumnHeaderFontWeight { get; set; }

        [JsonIgnore]
        public Brush ColumnHeaderForeground { get { return CoreUtil.GetBrushFromString(ColumnHeaderForegroundS); } set { ColumnHeaderForegroundS = PropertyUtils.GetColorBrushString(value); } }
        public string ColumnHeaderForegroundS { get; set; }
        [JsonIgnore]
        public Brush ColumnHeaderGridLinesBrush { get { return CoreUtil.GetBrushFromString(ColumnHeaderGridLinesBrushS); } set { ColumnHeaderGridLinesBrushS = PropertyUtils.GetColorBrushString(value); } }
        public string ColumnHeaderGridLinesBrushS { get; set; }
        public GridLinesVisibility ColumnHeaderGridLinesVisibility { get; set; }
        [JsonIgnore]
        public Brush ColumnHeaderSelectedBackground { get { return CoreUtil.GetBrushFromString(ColumnHeaderSelectedBackgroundS); } set { ColumnHeaderSelectedBackgroundS = PropertyUtils.GetColorBrushString(value); } }
        public string ColumnHeaderSelectedBackgroundS { get; set; }
        [JsonIgnore]
        public Brush ColumnHeaderSelectedForeground { get { return CoreUtil.GetBrushFromString(ColumnHeaderSelectedForegroundS); } set { ColumnHeaderSelectedForegroundS = PropertyUtils.GetColorBrushString(value); } }
        public string ColumnHeaderSelectedForegroundS { get; set; }
        [JsonIgnore]
        public Brush CursorBackground { get { return CoreUtil.GetBrushFromString(CursorBackgroundS); } set { CursorBackgroundS = PropertyUtils.GetColorBrushString(value); } }
        public string CursorBackgroundS { get; set; }
        [JsonIgnore]
        public Brush CursorForeground { get { return CoreUtil.GetBrushFromString(CursorForegroundS); } set { CursorForegroundS = PropertyUtils.GetColorBrushString(value); } }
        public string CursorForegroundS { get; set; }
        /// <summary>
        /// The text is stored before it is converted, so if CoreUtil.GetGridLengthFromString
        /// throws, the text is kept while DefaultColumnHeaderRowHeight keeps its old value. The
        /// four setters below follow the same order.
        /// </summary>
        public string DefaultColumnHeaderRowHeightString { get { return _defaultColumnHeaderRowHeightString; } set { _defaultColumnHeaderRowHeightString = value; DefaultColumnHeaderRowHeight = CoreUtil.GetGridLengthFromString(_defaultColumnHeaderRowHeightString); } }
        public string DefaultColumnWidthString { get { return _defaultColumnWidthString; } set { _defaultColumnWidthString = value; DefaultColumnWidth = CoreUtil.GetGridLengthFromString(_defaultColumnWidthString); } }
        public string DefaultGroupRowHeightString { get { return _defaultGroupRowHeightString; } set { _defaultGroupRowHeightString = value; DefaultGroupRowHeight = CoreUtil.GetGridLengthFromString(_defaultGroupRowHeightString); } }
        public string DefaultRowHeaderColumnWidthString { get { return _defaultRowHeaderColumnWidthString; } set { _defaultRowHeaderColumnWidthString = value; DefaultRowHeaderColumnWidth = CoreUtil.GetGridLengthFromString(_defaultRowHeaderColumnWidthString); } }
        public string DefaultRowHeightString { get { return _defaultRowHeightString; } set { _defaultRowHeightString = value; DefaultRowHeight = CoreUtil.GetGridLengthFromString(_defaultRowHeightString); } }

        /// <summary>
        /// The five GridLength views are left out of JSON and, through NotMapped, out of a mapped
        /// schema. They are rebuilt only when the matching ...String setter runs. Assigning one
        /// directly leaves its text unchanged, so what is saved is still the size the text gives.
        /// </summary>
        [NotMapped]
        [JsonIgnore]
        public GridLength DefaultColumnHeaderRowHeight { get; set; }
        [NotMapped]
        [JsonIgnore]
        public GridLength DefaultColumnWidth { get; set; }
        [NotMapped]
        [JsonIgnore]
        public GridLength DefaultGroupRowHeight { get; set; }
        [NotMapped]
        [JsonIgnore]
        public GridLength DefaultRowHeaderColumnWidth { get; set; }
        [NotMapped]
        [JsonIgnore]
        public GridLength DefaultRowHeight { get; set; }

        public string FontFamily { get; set; }

        /// <summary>
        /// Both setters write _fontSize and _fontSizeS together, so a value set either way shows in
        /// the other at once.
        /// </summary>
        private double _fontSize;
        private string _fontSizeS;
        [JsonIgnore]
        public double FontSize { get { return _fontSize; } set { _fontSize = value; _fontSizeS = value.ToString(CultureInfo.InvariantCulture); } }
        public string FontSizeS { get { return _fontSizeS; } set { _fontSizeS = value; _fontSize = PropertyUtils.ParseSize(value); } }
 
        public ExFontStretches FontStretch { get; set; }
        public ExFontStyles FontStyle { get; set; }
        public ExFontWeights FontWeight { get; set; }
        [JsonIgnore]
        public Brush Foreground { get { return CoreUtil.GetBrushFromString(ForegroundS); } set { ForegroundS = PropertyUtils.GetColorBrushString(value); } }
        public string ForegroundS { get; set; }
        public int FrozenColumns { get; set; }
        [JsonIgnore]
        public Brush FrozenLinesBrush { get { return CoreUtil.GetBrushFromString(FrozenLinesBrushS); } set { FrozenLinesBrushS = PropertyUtils.GetColorBrushString(value); } }
        public string FrozenLinesBrushS { get; set; }
        public int FrozenRows { get; set; }
        [JsonIgnore]
        public Brush GridLinesBrush { get { return CoreUtil.GetBrushFromString(GridLinesBrushS); } set { GridLinesBrushS = PropertyUtils.GetColorBrushString(value); } }
        public string GridLinesBrushS { get; set; }
        public GridLinesVisibility GridLinesVisibility { get; set; }
        /// <summary>
        /// Unlike the sizes with an S twin, GridLinesWidth, MinHeight, MinRowHeight, MinWidth and
        /// Opacity are plain doubles with no text form, so they are saved directly as numbers.
        /// </summary>
        public double GridLinesWidth { get; set; }
        public GridHeadersVisibility HeadersVisibility { get; set; }

        private double _height;
        private string _heightS;
        [JsonIgnore]
        public double Height { get { return _height; } set { _height = value; _heightS = value.ToString(CultureInfo.InvariantCulture); } }
        /// <summary>
        /// On load a JSON deserializer sets HeightS, and this setter parses the text into _height,
        /// so a saved "NaN" restores a NaN height.
        /// </summary>
        public string HeightS { get { return _heightS; } set { _heightS = value; _height = PropertyUtils.ParseSize(value); } }
 
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public HorizontalAlignment HorizontalContentAlignment { get; set; }
        public bool IsAnimated { get; set; }
        public bool IsReadOnly { get; set; }
        public Thickness Margin { get; set; }

        private double _maxColumnWidth;
        private string _maxColumnWidthS;
        /// <summary>
        /// SetDefault's PositiveInfinity is stored as "Infinity", which the invariant parse in
        /// ParseSize reads back as PositiveInfinity, so an unbounded column width survives a save
        /// and load.
        /// </summary>
        [JsonIgnore]
        public double MaxColumnWidth { get { return _maxColumnWidth; } set { _maxColumnWidth = value; _maxColumnWidthS = value.ToString(CultureInfo.InvariantCulture); } }
        public string MaxColumnWidthS { get { return _maxColumnWidthS; } set { _maxColumnWidthS = value; _maxColumnWidth = PropertyUtils.ParseSize(value); } }
 
        private double _maxHeight;
        private string _maxHeightS;
        [JsonIgnore]
        public double MaxHeight { get { return _maxHeight; } set { _maxHeight = value; _maxHeightS = value.ToString(CultureInfo.InvariantCulture); } }
        public string MaxHeightS { get { return _maxHeightS; } set { _maxHeightS = value; _maxHeight = PropertyUtils.ParseSize(value); } }
 
        private double _maxRowHeight;
        private string _maxRowHeightS;
        [JsonIgnore]
        public double MaxRowHeight { get { return _maxRowHeight; } set { _maxRowHeight = value; _maxRowHeightS = value.ToString(CultureInfo.InvariantCulture); } }
        public string MaxRowHeightS { get { return _maxRowHeightS; } set { _maxRowHeightS = value; _maxRowHeight = PropertyUtils.ParseSize(value); } }
 
        private double _maxWidth;
        private string _maxWidthS;
        [JsonIgnore]
        public double MaxWidth { get { return _maxWidth; } set { _maxWidth = value; _maxWidthS = value.ToString(CultureInfo.InvariantCulture); } }
        public string MaxWidthS { get { return _maxWidthS; } set { _maxWidthS = value; _maxWidth = PropertyUtils.ParseSize(value); } }
 
        /// <summary>
        /// SetDefault starts MinHeight, MinRowHeight and MinWidth at 0, 24 and 0. The 24 matches
        /// the "24" text given to DefaultColumnHeaderRowHeightString and
        /// DefaultGroupRowHeightString.
        /// </summary>
        public double MinHeight { get; set; }
        public double MinRowHeight { get; set; }
        public double MinWidth { get; set; }
        public string Name { get; set; }
        public double Opacity { get; set; }
        [JsonIgnore]
        public Brush OpacityMask { get { return CoreUtil.GetBrushFromString(OpacityMaskS); } set { OpacityMaskS = PropertyUtils.GetColorBrushString(value); } }
        public string OpacityMaskS { get; set; }
        public Thickness Padding { get; set; }
        [JsonIgnore]
        public Brush RowBackground { get { return CoreUtil.GetBrushFromString(RowBackgroundS); } set { RowBackgroundS = PropertyUtils.GetColorBrushString(value); } }
        public string RowBackgroundS { get; set; }
        [JsonIgnore]
        public Brush RowForeground { get { return CoreUtil.GetBrushFromString(RowForegroundS); } set { RowForegroundS = PropertyUtils.GetColorBrushString(value); } }
        public string RowForegroundS { get; set; }
        [JsonIgnore]
        public Brush RowHeaderBackground { get { return CoreUtil.GetBrushFromString(RowHeaderBackgroundS); } set { RowHeaderBackgroundS = PropertyUtils.GetColorBrushString(value); } }
        public string RowHeaderBackgroundS { get; set; }

        public string RowHeaderFontFamily { get; set; }

        private double _rowHeaderFontSize;
        private string _rowHeaderFontSizeS;
        [JsonIgnore]
        public double RowHeaderFontSize { get { return _rowHeaderFontSize; } set { _rowHeaderFontSize = value; _rowHeaderFontSizeS = value.ToString(CultureInfo.InvariantCulture); } }
        public string RowHeaderFontSizeS { get { return _rowHeaderFontSizeS; } set { _rowHeaderFontSizeS = value; _rowHeaderFontSize = PropertyUtils.ParseSize(value); } }
 
        public ExFontStyles RowHeaderFontStyle { get; set; }
        public ExFontWeights RowHeaderFontWeight { get; set; }
        [JsonIgnore]
        public Brush RowHeaderForeground { get { return CoreUtil.GetBrushFromString(RowHeaderForegroundS); } set { RowHeaderForegroundS = PropertyUtils.GetColorBrushString(value); } }
        public string RowHeaderForegroundS { get; set; }
        [JsonIgnore]
        public Brush RowHeaderGridLinesBrush { get { return CoreUtil.GetBrushFromString(RowHeaderGridLinesBrushS); } set { RowHeaderGridLinesBrushS = PropertyUtils.GetColorBrushString(value); } }
        public string RowHeaderGridLinesBrushS { get; set; }
        public GridLinesVisibility RowHeaderGridLinesVisibility { get; set; }
        [JsonIgnore]
        public Brush RowHeaderSelectedBackground { get { return CoreUtil.GetBrushFromString(RowHeaderSelectedBackgroundS); } set { RowHeaderSelectedBackgroundS = PropertyUtils.GetColorBrushString(value); } }
        public string RowHeaderSelectedBackgroundS { get; set; }
        [JsonIgnore]
        public Brush RowHeaderSelectedForeground { get { return CoreUtil.GetBrushFromString(RowHeaderSelectedForegroundS); } set { RowHeaderSelectedForegroundS = PropertyUtils.GetColorBrushString(value); } }
        public string RowHeaderSelectedForegroundS { get; set; }
        [JsonIgnore]
        public Brush SelectionBackground { get { return CoreUtil.GetBrushFromString(SelectionBackgroundS); } set { SelectionBackgroundS = PropertyUtils.GetColorBrushString(value); } }
        public string SelectionBackgroundS { get; set; }
        [JsonIgnore]
        public Brush SelectionForeground { get { return CoreUtil.GetBrushFromString(SelectionForegroundS); } set { SelectionForegroundS = PropertyUtils.GetColorBrushString(value); } }
        public string SelectionForegroundS { get; set; }
        public GridSelectionMode SelectionMode { get; set; }
        public bool ShowSort { get; set; }
        /// <summary>
        /// Holds the name of a style as text, "NormalGridStyle" by default. Nothing in this class
        /// turns it into a Style object.
        /// </summary>
        public string Style { get; set; }
        public string Tag { get; set; }
        public string ToolTip { get; set; }
        [JsonIgnore]
        public Brush TopLeftCellBackground { get { return CoreUtil.GetBrushFromString(TopLeftCellBackgroundS); } set { TopLeftCellBackgroundS = PropertyUtils.GetColorBrushString(value); } }
        public string TopLeftCellBackgroundS { get; set; }
        [JsonIgnore]
        public Brush TopLeftHeaderGridLinesBrush { get { return CoreUtil.GetBrushFromString(TopLeftHeaderGridLinesBrushS); } set { TopLeftHeaderGridLinesBrushS = PropertyUtils.GetColorBrushString(value); } }
        public string TopLeftHeaderGridLinesBrushS { get; set; }
        public GridLinesVisibility TopLeftHeaderGridLinesVisibility { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public VerticalAlignment VerticalContentAlignment { get; set; }
        public ScrollBarVisibility VerticalScrollBarVisibility { get; set; }

        private double _width;
        private string _widthS;
        [JsonIgnore]
        public double Width { get { return _width; } set { _width = value; _widthS = value.ToString(CultureInfo.InvariantCulture); } }
        public string WidthS { get { return _widthS; } set { _widthS = value; _width = PropertyUtils.ParseSize(value); } }

        public string ExProperty { get; set; }

        /// <summary>
        /// MemberwiseClone copies each field's value, including the S texts and the backing fields
        /// of the GridLength views, so the copy carries the same settings. Every setter in this
        /// class replaces a field rather than changing an object, so later sets on the copy leave
        /// the source unchanged, and the reverse.
        /// </summary>
        public FlexGridProperty ShallowCopy()
        {
            return (FlexGridProperty)MemberwiseClone();
        }
    }
}
