using C1.CodeGeneration;
using C1.DataCollection;
using C1.Util.Licensing;
using C1.WPF.Collections;
using C1.WPF.Core;
using C1.WPF.Grid.Automation;
using C1.WPF.Grid.Converters;
using C1.WPF.Grid.Serialization;
using C1.WPF.Grid.TemplateParts;
using C1.WPF.Input;
using C1.WPF.Theming;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using HorizontalTextAlignment = System.Windows.TextAlignment;

namespace C1.WPF.Grid
{
    [C1Control(GenerateTheme = true)]
    [StyleTypedProperty(Property = "PopupStyle", StyleTargetType = typeof(C1.WPF.Input.C1PopupBorder))]
    [StyleTypedProperty(Property = "ErrorToolTipStyle", StyleTargetType = typeof(System.Windows.Controls.ToolTip))]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class FlexGrid : C1GridControl, IAutomationProperties, IGridPrintFactory
    {
        #region fields

        private GridColumnCollection _columns;
        private GridContentRowCollection _rows;
        private GridColumnCollection _rowHeaderColumns;
        private GridRowCollection _columnHeaderRows;
        private GridRowCollection _columnFooterRows;
        private IDataCollection<object> _dataCollection;
        private bool _isInternalDataCollection;
        private GridMergeManager _mergeManager;

        private GridAdapter _adapter;
        internal static double DefaultTreeIndent;
        private static Style DEFAULT_GROUP_ROW_STYLE;
        /// <summary>
        /// This is the headers visibility the grid falls back to when none is set: column headers
        /// only, with no row headers.
        /// </summary>
        private const GridHeadersVisibility DEFAULT_HEADERS_VISIBILITY = GridHeadersVisibility.Column;
        internal static Regex GROUP_HEADER_REGEX;

        #endregion

        #region dependency properties

        // PropertyDefinition: Name:"ItemsSource", PropertyType:"IEnumerable", DefaultValue:"null", Attributes:"C1Property(RefreshAll=true)", OnChangedCallback:"OnItemsSourceChanged", OnChangedNeedsValues:"true", OnChangingCallback:"OnItemsSourceChanging", OnChangingNeedsValues:"true"
        [C1DependencyProperty(OnChangingCallback = "OnItemsSourceChanging", OnChangingNeedsValues = true, OnChangedCallback = "OnItemsSourceChanged", OnChangedNeedsValues = true)]
        private IEnumerable _itemsSource;

        // PropertyDefinition: Name:"ChildItemsPath", PropertyType:"string", DefaultValue:"string.Empty", Attributes:"C1Property(RefreshAll=true)"
        [C1DependencyProperty]
        private string _childItemsPath;

        // PropertyDefinition: Name:"MinColumnWidth", PropertyType:"double", DefaultValue:"double.NaN", Attributes:"C1Property(Group=Data, Order=15, RefreshAll=true), WinformsProperty(BrowsableCategory=C1_Behavior_Size, BrowsableOrder=3, DesignTimeVisible=false), Category(CategoryRegistry.AppearanceSize)"
        [C1DependencyProperty]
        private double _minColumnWidth;

        // PropertyDefinition: Name:"MinRowHeight", PropertyType:"double", DefaultValue:"double.NaN", Attributes:"C1Property(Group=Data, Order=15, RefreshAll=true), WinformsProperty(BrowsableCategory=C1_Behavior_Size, BrowsableOrder=3, DesignTimeVisible=false), Category(CategoryRegistry.AppearanceSize)"
        [C1DependencyProperty]
        private double _minRowHeight;

        // PropertyDefinition: Name:"ColumnHeaderGridLinesBrush", PropertyType:"Brush", DefaultValue:"GridLinesColor", Attributes:"C1Property(Group=\"Display\", Order=10, SortGroup=Display), WinformsProperty(BrowsableCategory=C1_Appearance_GridLines, BrowsableOrder=5, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance), TemplatePart(Name=\"PART_ColumnHeaderGridLinesPath\", Type=typeof(System.Windows.Shapes.Path))", OnChangedCallback:"Refresh"
        [C1DependencyProperty(OnChangedCallback = "Refresh")]
        private Brush _columnHeaderGridLinesBrush;

        // PropertyDefinition: Name:"ColumnFooterGridLinesBrush", PropertyType:"Brush", DefaultValue:"GridLinesColor", Attributes:"C1Property(Group=\"Display\", Order=11, SortGroup=Display), WinformsProperty(BrowsableCategory=C1_Appearance_GridLines, BrowsableOrder=6, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance), TemplatePart(Name=\"PART_ColumnFooterGridLinesPath\", Type=typeof(System.Windows.Shapes.Path))", OnChangedCallback:"Refresh"
        [C1DependencyProperty(OnChangedCallback = "Refresh")]
        private Brush _columnFooterGridLinesBrush;

        // PropertyDefinition: Name:"RowHeaderGridLinesBrush", PropertyType:"Brush", DefaultValue:"GridLinesColor", Attributes:"C1Property(Group=\"Display\", Order=12, SortGroup=Display), WinformsProperty(BrowsableCategory=C1_Appearance_GridLines, BrowsableOrder=7, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance), TemplatePart(Name=\"PART_RowHeaderGridLinesPath\", Type=typeof(System.Windows.Shapes.Path))", OnChangedCallback:"Refresh"
        [C1DependencyProperty(OnChangedCallback = "Refresh")]
        private Brush _rowHeaderGridLinesBrush;

        // PropertyDefinition: Name:"TopLeftHeaderGridLinesBrush", PropertyType:"Brush", DefaultValue:"GridLinesColor", Attributes:"C1Property(Group=\"Display\", Order=13, SortGroup=Display), WinformsProperty(BrowsableCategory=C1_Appearance_GridLines, BrowsableOrder=8, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance), TemplatePart(Name=\"PART_TopLeftHeaderGridLinesPath\", Type=typeof(System.Windows.Shapes.Path))", OnChangedCallback:"Refresh"
        [C1DependencyProperty(OnChangedCallback = "Refresh")]
        private Brush _topLeftHeaderGridLinesBrush;

        // PropertyDefinition: Name:"BottomLeftHeaderGridLinesBrush", PropertyType:"Brush", DefaultValue:"GridLinesColor", Attributes:"C1Property(Group=\"Display\", Order=14, SortGroup=Display), WinformsProperty(BrowsableCategory=C1_Appearance_GridLines, BrowsableOrder=9, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance), TemplatePart(Name=\"PART_BottomLeftHeaderGridLinesPath\", Type=typeof(System.Windows.Shapes.Path))", OnChangedCallback:"Refresh"
        [C1DependencyProperty(OnChangedCallback = "Refresh")]
        private Brush _bottomLeftHeaderGridLinesBrush;

        // PropertyDefinition: Name:"ColumnHeaderStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=1, SortGroup=Style), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), WinformsProperty(DesignTimeInitializer=false, BrowsableCategory=C1_Behavior_Styles, BrowsableOrder=21), WinformsProperty(TargetedPatching=""Never""), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _columnHeaderStyle;

        // PropertyDefinition: Name:"ColumnFooterStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=2, SortGroup=Style), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), WinformsProperty(DesignTimeInitializer=false, BrowsableCategory=C1_Behavior_Styles, BrowsableOrder=22), WinformsProperty(TargetedPatching=""Never""), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _columnFooterStyle;

        // PropertyDefinition: Name:"RowHeaderStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=3, SortGroup=Style), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), WinformsProperty(DesignTimeInitializer=false, BrowsableCategory=C1_Behavior_Styles, BrowsableOrder=23), WinformsProperty(TargetedPatching=""Never""), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _rowHeaderStyle;

        // PropertyDefinition: Name:"TopLeftHeaderStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=4, SortGroup=Style), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), WinformsProperty(DesignTimeInitializer=false, BrowsableCategory=C1_Behavior_Styles, BrowsableOrder=24), WinformsProperty(TargetedPatching=""Never""), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _topLeftHeaderStyle;

        // PropertyDefinition: Name:"BottomLeftHeaderStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=5, SortGroup=Style), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), WinformsProperty(DesignTimeInitializer=false, BrowsableCategory=C1_Behavior_Styles, BrowsableOrder=25), WinformsProperty(TargetedPatching=""Never""), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _bottomLeftHeaderStyle;

        // PropertyDefinition: Name:"ColumnHeaderSelectedStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=21, SortGroup=Style), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), WinformsProperty(DesignTimeInitializer=false, BrowsableCategory=C1_Behavior_Styles, BrowsableOrder=31), WinformsProperty(TargetedPatching=""Never""), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _columnHeaderSelectedStyle;

        // PropertyDefinition: Name:"ColumnFooterSelectedStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=22, SortGroup=Style), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), WinformsProperty(DesignTimeInitializer=false, BrowsableCategory=C1_Behavior_Styles, BrowsableOrder=31), WinformsProperty(TargetedPatching=""Never""), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _columnFooterSelectedStyle;

        // PropertyDefinition: Name:"RowHeaderSelectedStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=23, SortGroup=Style), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), WinformsProperty(DesignTimeInitializer=false, BrowsableCategory=C1_Behavior_Styles, BrowsableOrder=32), WinformsProperty(TargetedPatching=""Never""), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _rowHeaderSelectedStyle;

        // PropertyDefinition: Name:"PopupStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=43, SortGroup=Style), WpfProperty(StyleTargetType=typeof(C1.WPF.Input.C1PopupBorder)), WinformsProperty(DesignTimeInitializer=false, BrowsableCategory=C1_Behavior_Styles, BrowsableOrder=33, DesignTimeVisible=false), WinformsProperty(TargetedPatching=""Never""), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _popupStyle;

        // PropertyDefinition: Name:"AllowMerging", PropertyType:"GridAllowMerging", DefaultValue:"GridAllowMerging.None", Attributes:"C1Property(Group=Data, Order=30), WinformsProperty(BrowsableCategory=C1_Behavior_Data, BrowsableOrder=18), Category(CategoryRegistry.Behavior)"
        [C1DependencyProperty]
        private GridAllowMerging _allowMerging;

        // PropertyDefinition: Name:"FrozenRows", PropertyType:"int", DefaultValue:"0", Attributes:"C1Property(Group=\"Data\", Order=25), WinformsProperty(BrowsableCategory=C1_Behavior_Layout, BrowsableOrder=26), Category(CategoryRegistry.Behavior)"
        [C1DependencyProperty]
        private int _frozenRows;

        // PropertyDefinition: Name:"FrozenBottomRows", PropertyType:"int", DefaultValue:"0", Attributes:"C1Property(Group=\"Data\", Order=29), WinformsProperty(BrowsableCategory=C1_Behavior_Layout, BrowsableOrder=30), Category(CategoryRegistry.Behavior)"
        [C1DependencyProperty]
        private int _frozenBottomRows;

        // PropertyDefinition: Name:"FrozenColumns", PropertyType:"int", DefaultValue:"0", Attributes:"C1Property(Group=\"Data\", Order=27), WinformsProperty(BrowsableCategory=C1_Behavior_Layout, BrowsableOrder=28), Category(CategoryRegistry.Behavior)"
        [C1DependencyProperty]
        private int _frozenColumns;

        // PropertyDefinition: Name:"FrozenRightColumns", PropertyType:"int", DefaultValue:"0", Attributes:"C1Property(Group=\"Data\", Order=28)"
        [C1DependencyProperty]
        private int _frozenRightColumns;

        // PropertyDefinition: Name:"ColumnOptionsMenuVisibility", PropertyType:"GridColumnOptionsMenuVisibility?", DefaultValue:"null", Attributes:"C1Property(Group=\"Behavior\", SortGroup=\"Behavior\", Order=754)"
        [C1DependencyProperty]
        private GridColumnOptionsMenuVisibility? _columnOptionsMenuVisibility;

        // PropertyDefinition: Name:"GroupHeaderConverter", PropertyType:"IValueConverter", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=152, SortGroup=\"Style\", RefreshAll=true), WinformsProperty(BrowsableCategory=C1_Appearance_Data, BrowsableOrder=6, DesignTimeInitializer=false, ConfigurationEndpoint=\"ValueConverterEndpoint\"), Category(CategoryRegistry.AppearanceCaptions)", OnChangedCallback:"Refresh"
        [C1DependencyProperty(OnChangedCallback = "Refresh")]
        private IValueConverter _groupHeaderConverter;

        // PropertyDefinition: Name:"IsReadOnly", PropertyType:"bool", DefaultValue:"false", Attributes:"C1Property(Group=\"Behavior\", SortGroup=\"Behavior\", Order=700), WinformsProperty(BrowsableCategory=C1_Behavior_Data, BrowsableOrder=19), Category(CategoryRegistry.Behavior)", OnChangedCallback:"OnIsReadOnlyChanged"
        [C1DependencyProperty(OnChangedCallback = "OnIsReadOnlyChanged")]
        private bool _isReadOnly;

        // PropertyDefinition: Name:"TreeColumnIndex", PropertyType:"int", DefaultValue:"0", OnChangedCallback:"OnTreeColumnIndexChanged", OnChangedNeedsValues:"true"
        [C1DependencyProperty(OnChangedNeedsValues = true)]
        private int _treeColumnIndex;

        // PropertyDefinition: Name:"TreeExpandMode", PropertyType:"GridTreeExpandMode", DefaultValue:"GridTreeExpandMode.HierarchyClick", Attributes:"C1Property(Group=\"Behavior\", SortGroup=\"Behavior\", Order=810), Category(CategoryRegistry.Behavior)"
        [C1DependencyProperty]
        private GridTreeExpandMode _treeExpandMode;

        // PropertyDefinition: Name:"TreeLinesMode", PropertyType:"GridTreeLinesMode", DefaultValue:"GridTreeLinesMode.Default", Attributes:"C1Property(Group=\"Appearance\", SortGroup=\"Appearance\", Order=405)"
        [C1DependencyProperty]
        private GridTreeLinesMode _treeLinesMode;

        // PropertyDefinition: Name:"TreeIndentMode", PropertyType:"GridTreeIndentMode", DefaultValue:"GridTreeIndentMode.Default", Attributes:"C1Property(Group=\"Appearance\", SortGroup=\"Appearance\", Order=405)"
        [C1DependencyProperty]
        private GridTreeIndentMode _treeIndentMode;

        // PropertyDefinition: Name:"TreeLinesBrush", PropertyType:"Brush", DefaultValue:"Brushes.Gray", Attributes:"C1Property(Group=\"Appearance\", SortGroup=\"Appearance\", Order=405), Category(CategoryRegistry.Appearance)", OnChangedCallback:"InvalidateAllCells"
        [C1DependencyProperty(OnChangedCallback = "InvalidateAllCells")]
        private Brush _treeLinesBrush;

        // PropertyDefinition: Name:"TreeLinesDashArray", PropertyType:"IEnumerable<double>", DefaultValue:"null", Attributes:"C1Property(Group=\"Appearance\", SortGroup=\"Appearance\", Order=406), TypeConverter(typeof(C1.WPF.Core.DoubleArrayTypeConverter)), Category(CategoryRegistry.Appearance)", OnChangedCallback:"InvalidateAllCells"
        [TypeConverter(typeof(DoubleArrayTypeConverter))]
        [C1DependencyProperty(OnChangedCallback = "InvalidateAllCells")]
        private IEnumerable<double> _treeLinesDashArray;

        // PropertyDefinition: Name:"RowBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=20, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Data, BrowsableOrder=1, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _rowBackground;

        // PropertyDefinition: Name:"RowForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=21, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Data, BrowsableOrder=2, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _rowForeground;

        // PropertyDefinition: Name:"ColumnHeaderBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=30, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Data, BrowsableOrder=3, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _columnHeaderBackground;

        // PropertyDefinition: Name:"ColumnHeaderForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=31, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Data, BrowsableOrder=4, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _columnHeaderForeground;

        // PropertyDefinition: Name:"ColumnHeaderFont", PropertyType:"C1Font", DefaultValue:"GridUtil.DefaultFont", Attributes:"C1Property(Group=\"Display\", Order=32, SortGroup=Display), WinformsProperty(BrowsableCategory=\"Appearance.Column Headers\", BrowsableOrder=5), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private C1Font _columnHeaderFont;

        // PropertyDefinition: Name:"ColumnFooterBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=33, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Data, BrowsableOrder=7, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _columnFooterBackground;

        // PropertyDefinition: Name:"ColumnFooterForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=34, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Data, BrowsableOrder=8, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _columnFooterForeground;

        // PropertyDefinition: Name:"ColumnFooterFont", PropertyType:"C1Font", DefaultValue:"GridUtil.DefaultFont", Attributes:"C1Property(Group=\"Display\", Order=35, SortGroup=Display), WinformsProperty(BrowsableCategory=\"Appearance.Column Footers\", BrowsableOrder=9), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private C1Font _columnFooterFont;

        // PropertyDefinition: Name:"RowHeaderBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=36, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Data, BrowsableOrder=4, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _rowHeaderBackground;

        // PropertyDefinition: Name:"RowHeaderForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=37, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Data, BrowsableOrder=4, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _rowHeaderForeground;

        // PropertyDefinition: Name:"RowHeaderFont", PropertyType:"C1Font", DefaultValue:"GridUtil.DefaultFont", Attributes:"C1Property(Group=\"Display\", Order=38, SortGroup=Display), WinformsProperty(BrowsableCategory=\"Appearance.Row Headers\", BrowsableOrder=11), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private C1Font _rowHeaderFont;

        // PropertyDefinition: Name:"TopLeftHeaderBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=40, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Data, BrowsableOrder=5, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _topLeftHeaderBackground;

        // PropertyDefinition: Name:"TopLeftHeaderForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=41, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Data, BrowsableOrder=5, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _topLeftHeaderForeground;

        // PropertyDefinition: Name:"BottomLeftHeaderBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=42, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Data, BrowsableOrder=6, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _bottomLeftHeaderBackground;

        // PropertyDefinition: Name:"BottomLeftHeaderForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=43, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Data, BrowsableOrder=6, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _bottomLeftHeaderForeground;

        // PropertyDefinition: Name:"AlternatingRowBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=22, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Alternation, BrowsableOrder=27, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _alternatingRowBackground;

        // PropertyDefinition: Name:"AlternatingRowForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=23, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Alternation, BrowsableOrder=28, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _alternatingRowForeground;

        // PropertyDefinition: Name:"GroupRowBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=24, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Alternation, BrowsableOrder=29, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _groupRowBackground;

        // PropertyDefinition: Name:"GroupRowForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=24, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Alternation, BrowsableOrder=30, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _groupRowForeground;

        // PropertyDefinition: Name:"NewRowBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=25, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Alternation, BrowsableOrder=31, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _newRowBackground;

        // PropertyDefinition: Name:"NewRowForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=26, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Alternation, BrowsableOrder=32, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _newRowForeground;

        // PropertyDefinition: Name:"SelectionBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=50, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Selection, BrowsableOrder=38, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _selectionBackground;

        // PropertyDefinition: Name:"SelectionForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=51, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Selection, BrowsableOrder=39, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _selectionForeground;

        // PropertyDefinition: Name:"CursorBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=52, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Fixed, BrowsableOrder=40, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _cursorBackground;

        // PropertyDefinition: Name:"CursorForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=53, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Fixed, BrowsableOrder=41, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _cursorForeground;

        // PropertyDefinition: Name:"EditorBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=52, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=Appearance.Editor, BrowsableOrder=52), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _editorBackground;

        // PropertyDefinition: Name:"EditorForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=54, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=Appearance.Editor, BrowsableOrder=53), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _editorForeground;

        // PropertyDefinition: Name:"RowHeaderSelectedBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=55, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Fixed, BrowsableOrder=42, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _rowHeaderSelectedBackground;

        // PropertyDefinition: Name:"ColumnHeaderSelectedBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=56, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Fixed, BrowsableOrder=43, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _columnHeaderSelectedBackground;

        // PropertyDefinition: Name:"ColumnFooterSelectedBackground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=57, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Fixed, BrowsableOrder=44, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _columnFooterSelectedBackground;

        // PropertyDefinition: Name:"RowHeaderSelectedForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=55, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Fixed, BrowsableOrder=42, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _rowHeaderSelectedForeground;

        // PropertyDefinition: Name:"ColumnHeaderSelectedForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=56, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Fixed, BrowsableOrder=43, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _columnHeaderSelectedForeground;

        // PropertyDefinition: Name:"ColumnFooterSelectedForeground", PropertyType:"Brush", DefaultValue:"null", Attributes:"C1Property(Group=\"Display\", Order=57, SortGroup=Display), WpfProperty(NeverUseDefaultValue=false), WinformsProperty(BrowsableCategory=C1_Appearance_Fixed, BrowsableOrder=44, BrowsableBrowsable=true), Category(CategoryRegistry.Appearance)"
        [C1DependencyProperty]
        private Brush _columnFooterSelectedForeground;

        // PropertyDefinition: Name:"RowStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=10, SortGroup=Style), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), WinformsProperty(DesignTimeInitializer=false, BrowsableCategory=C1_Behavior_Styles, BrowsableOrder=27), WinformsProperty(TargetedPatching=""Never""), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _rowStyle;

        // PropertyDefinition: Name:"AlternatingRowStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=19, SortGroup=Style), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), WinformsProperty(DesignTimeInitializer=false, BrowsableCategory=C1_Behavior_Styles, BrowsableOrder=29), WinformsProperty(TargetedPatching=""Never""), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _alternatingRowStyle;

        // PropertyDefinition: Name:"NewRowStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=20, SortGroup=Style), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), WinformsProperty(DesignTimeInitializer=false, BrowsableCategory=C1_Behavior_Styles, BrowsableOrder=30), WinformsProperty(TargetedPatching=""Never""), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _newRowStyle;

        // PropertyDefinition: Name:"ErrorStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", SortGroup=\"Style\", Order=171), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _errorStyle;

        // PropertyDefinition: Name:"RowErrorStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", SortGroup=\"Style\", Order=172), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _rowErrorStyle;

        // PropertyDefinition: Name:"RowHeaderErrorStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", SortGroup=\"Style\", Order=173), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), Category(CategoryRegistry.AppearanceStyles)"
        [C1DependencyProperty]
        private Style _rowHeaderErrorStyle;

        // PropertyDefinition: Name:"ErrorToolTipStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", SortGroup=\"Style\", Order=184), WpfProperty(StyleTargetType=typeof(System.Windows.Controls.ToolTip)), Category(CategoryRegistry.AppearanceStyles)", OnChangedCallback:"Refresh"
        [C1DependencyProperty(OnChangedCallback = "Refresh")]
        private Style _errorToolTipStyle;

        // PropertyDefinition: Name:"GroupRowStyle", PropertyType:"Style", DefaultValue:"null", Attributes:"C1Property(Group=\"Style\", Order=6, SortGroup=Style), WpfProperty(StyleTargetType=typeof(C1.WPF.Grid.C1CellPresenter)), WinformsProperty(DesignTimeInitializer=false, BrowsableCategory=C1_Behavior_Styles, BrowsableOrder=28), WinformsProperty(TargetedPatching=""Never""), Category(CategoryRegistry.AppearanceStyles)"

        // PropertyDefinition: Name:"GroupRowFont", PropertyType:"C1Font", DefaultValue:"GridUtil.DefaultFont", Attributes:"C1Property(Group=\"Display\", Order=41, SortGroup=Display), WinformsProperty(BrowsableCategory=\"Appearance.Group Row\", BrowsableOrder=12), Category(CategoryRegistry.Appearance)", OnChangedCallback:"Refresh"
        [C1DependencyProperty(OnChangedCallback = "Refresh")]
        private C1Font _groupRowFont;

        // PropertyDefinition: Name:"ShowOutlineBar", PropertyType:"bool", DefaultValue:"false", Attributes:"C1Property(Group=\"Behavior\", SortGroup=\"Behavior\", Order=703), Category(CategoryRegistry.Behavior), WinformsProperty(BrowsableCategory=C1_Behavior_Data, BrowsableOrder=12)", OnChangedCallback:"Refresh"
        [C1DependencyProperty(OnChangedCallback = "Refresh")]
        private bool _showOutlineBar;

        // PropertyDefinition: Name:"GroupRowPosition", PropertyType:"GridGroupRowPosition", DefaultValue:"GridGroupRowPosition.BelowData", Attributes:"C1Property(Group=\"Behavior\", SortGroup=\"Behavior\", Order=704), Category(CategoryRegistry.Behavior), WinformsProperty(BrowsableCategory=C1_Behavior_Data, BrowsableOrder=13)"
        [C1DependencyProperty]
        private GridGroupRowPosition _groupRowPosition;

        // PropertyDefinition: Name:"GroupSummariesPosition", PropertyType:"GridGroupSummariesPosition", DefaultValue:"GridGroupSummariesPosition.Below", Attributes:"C1Property(Group=\"Behavior\", SortGroup=\"Behavior\", Order=705), Category(CategoryRegistry.Behavior), WinformsProperty(BrowsableCategory=C1_Behavior_Data, BrowsableOrder=14)"
        [C1DependencyProperty]
        private GridGroupSummariesPosition _groupSummariesPosition;

        // PropertyDefinition: Name:"NewRowPosition", PropertyType:"GridNewRowPosition", DefaultValue:"GridNewRowPosition.None", Attributes:"C1Property(Group=\"Behavior\", SortGroup=\"Behavior\", Order=706), Category(CategoryRegistry.Behavior), WinformsProperty(BrowsableCategory=C1_Behavior_Data, BrowsableOrder=15)"
        [C1DependencyProperty]
        private GridNewRowPosition _newRowPosition;

        // PropertyDefinition: Name:"NewRowPlaceholder", PropertyType:"string", DefaultValue:"_Strings.Grid_NewRowPlaceholder", Attributes:"C1Property(Group=\"Behavior\", SortGroup=\"Behavior\", Order=707), Category(CategoryRegistry.Behavior), WinformsProperty(BrowsableCategory=C1_Behavior_Data, BrowsableOrder=16, ConfigurationDefaultValueOverride=\"_Strings.Grid_NewRowPlaceholder\")"
        [C1DependencyProperty]
        private string _newRowPlaceholder;

        // PropertyDefinition: Name:"SortAscendingIconTemplate", PropertyType:"C1IconTemplate", DefaultValue:"null", Attributes:"C1Property(Group=\"Behavior\", SortGroup=\"Behavior\", Order=754), Category(CategoryRegistry.Behavior), WinformsProperty(BrowsableCategory=C1_Behavior_Indicators, BrowsableOrder=38, DesignTimeInitializer=false, TypeConverter=\"IconConverter\", ConfigurationEndpoint=\"IconConverterEndpoint\")", OnChangedCallback:"Refresh"
        [C1DependencyProperty(OnChangedCallback = "Refresh")]
        private C1IconTemplate _sortAscendingIconTemplate;

        // PropertyDefinition: Name:"SortDescendingIconTemplate", PropertyType:"C1IconTemplate", DefaultValue:"null", Attributes:"C1Property(Group=\"Behavior\", SortGroup=\"Behavior\", Order=755), Category(CategoryRegistry.Behavior), WinformsProperty(BrowsableCategory=C1_Behavior_Indicators, BrowsableOrder=39, DesignTimeInitializer=false, TypeConverter=\"IconConverter\", ConfigurationEndpoint=\"IconConverterEndpoint\")", OnChangedCallback:"Refresh"
        [C1DependencyProperty(OnChangedCallback = "Refresh")]
        private C1IconTemplate _sortDescendingIconTemplate;

        // PropertyDefinition: Name:"SortIndeterminateIconTemplate", PropertyType:"C1IconTemplate", DefaultValue:"null", Attributes:"C1Property(Group=\"Behavior\", SortGroup=\"Behavior\", Order=756), Category(CategoryRegistry.Behavior), WinformsProperty(BrowsableCategory=C1_Behavior_Indicators, BrowsableOrder=39, DesignTimeInitializer=false, TypeConverter=\"IconConverter\", ConfigurationEndpoint=\"IconConverterEndpoint\")", OnChangedCallback:"Refresh"
        [C1DependencyProperty(OnChangedCallback = "Refresh")]
        private C1IconTemplate _sortIndeterminateIconTemplate;

        // PropertyDefinition: Name:"GroupCollapsedIconTemplate", PropertyType:"C1IconTemplate", DefaultValue:"null", Attributes:"C1Property(Group=\"Behavior\", SortGroup=\"Behavior\", Order=763), Category(CategoryRegistry.Behavior), WinformsProperty(BrowsableCategory=C1_Behavior_Indicators, BrowsableOrder=39, DesignTimeInitializer=false, TypeConverter=\"IconConverter\", ConfigurationEndpoint=\"IconConverterEndpoint\")", OnChangedCallback:"Refresh"
        [C1DependencyProperty(OnChangedCallback = "Refresh")]
        private C1IconTemplate _groupCollapsedIconTemplate;

        // PropertyDefinition: Name:"ScrollTipTemplate", PropertyType:"DataTemplate", DefaultValue:"null", Attributes:"C1Property(Group=\"Behavior\", SortGroup=\"Behavior\", Order=8000), Category(CategoryRegistry.Behavior), WinformsProperty(BrowsableCategory=\"Behavior.ScrollTip\", BrowsableOrder=36)"
        [C1DependencyProperty]
        private DataTemplate _scrollTipTemplate;

        #endregion

        #region cached styles and state

        /// <summary>
        /// These hold the resolved style for each area. The matching public Style properties are
        /// left untouched, and the resolved values are kept separately here.
        /// </summary>
        private CachedValue<Style> _actualRowStyle;
        private CachedValue<Style> _actualAlternatingRowStyle;
        private CachedValue<Style> _actualNewRowStyle;
        private CachedValue<Style> _actualGroupRowStyle;
        private CachedValue<Style> _actualColumnHeaderStyle;
        private CachedValue<Style> _actualColumnFooterStyle;
        private CachedValue<Style> _actualRowHeaderStyle;
        private CachedValue<Style> _actualTopLeftHeaderStyle;
        private CachedValue<Style> _actualBottomLeftHeaderStyle;
        private CachedValue<Style> _actualColumnHeaderSelectedStyle;
        private CachedValue<Style> _actualColumnFooterSelectedStyle;
        private CachedValue<Style> _actualRowHeaderSelectedStyle;
        private CachedValue<Style> _actualErrorStyle;
        private CachedValue<Style> _actualRowErrorStyle;
        private CachedValue<Style> _actualRowHeaderErrorStyle;
        private GridRowEditingState _editingRowState;
        private bool _changingSelection;

        [C1DependencyProperty(TwoWayBindingByDefault = true)]
        private object _selectedItem;

        private FlexGridAutomationPeer _peer;
        private int _maxPages;
        private Thickness _margin;
        private GridScaleMode _scaleMode;
        private string _docName;
        private Lazy<ThemeEx> _getThemeFunc;

        #endregion

        #region internal properties

        /// <summary>
        /// Gets or sets actual MinColumnWidth.
        /// </summary>
        internal double ActualMinColumnWidth { get; private set; }

        /// <summary>
        /// Gets or sets actual MinRowHeight.
        /// </summary>
        internal double ActualMinRowHeight { get; private set; }

        /// <summary>
        /// Gets or sets actual AllowMerging.
        /// </summary>
        internal GridAllowMerging ActualAllowMerging { get; private set; }

        /// <summary>
        /// Gets or sets actual TreeColumnIndex.
        /// </summary>
        internal int ActualTreeColumnIndex { get; private set; }

        /// <summary>
        /// Gets or sets actual TreeLinesMode.
        /// </summary>
        internal GridTreeLinesMode ActualTreeLinesMode { get; private set; }

        /// <summary>
        /// Gets or sets actual TreeIndentMode.
        /// </summary>
        internal GridTreeIndentMode ActualTreeIndentMode { get; private set; }

        #endregion

        #region public API

        /// <summary>
        /// Gets or sets the factory's settings for the FlexGrid's control.
        /// </summary>
        public GridCellFactory CellFactory
        {
            get
            {
                return _adapter.BottomCellFactory;
            }
            set
            {
                // Null is replaced with a plain GridCellFactory, so the adapter's bottom factory
                // is never null after this setter runs.
                value = value ?? new GridCellFactory();
                _adapter.BottomCellFactory = value;
            }
        }
        /// <summary>
        /// Gets the factory's settings for the FlexGrid's control content.
        /// </summary>
        public GridCellFactory TopCellFactory
        {
            get
            {
                return _adapter.TopCellFactory;
            }
        }
        /// <summary>
        /// Push a linked cell factory.
        /// </summary>
        /// <param name="cellFactory">A linked cell factory.</param>
        public void PushCellFactory(GridLinkedCellFactory cellFactory)
        {
            // A null factory is rejected before any check of its links.
            if (cellFactory == null)
            {
                throw new ArgumentNullException("cellFactory");
            }
            // Only a factory that is not linked to a chain can be pushed. A factory that still has
            // a Previous or Next link is rejected, so one instance is never spliced into two
            // chains.
            if (cellFactory.Previous != null || cellFactory.Next != null)
            {
                throw new InvalidOperationException("The specified cell factory can not be pushed to a grid previously.");
            }
            _adapter.PushCellFactory(cellFactory);
        }

        /// <summary>
        /// Pop a linked cell factory which is pushed to the current FlexGrid.
        /// </summary>
        /// <param name="cellFactory">A linked cell factory.</param>
        public void PopCellFactory(GridLinkedCellFactory cellFactory)
        {
            // A null factory is rejected before it is handed to the adapter.
            if (cellFactory == null)
            {
                throw new ArgumentNullException("cellFactory");
            }
            _adapter.PopCellFactory(cellFactory);
        }
        /// <summary>
        /// Gets or sets the class with settings that dictate what types of merging are allowed.
        /// </summary>
        public GridMergeManager MergeManager
        {
            get
            {
                return _mergeManager;
            }
            set
            {
                // The outgoing manager is detached, and the grid is refreshed once the new one is
                // attached, so the cells take the new manager's merging.
                if (_mergeManager != null)
                {
                    _mergeManager.Grid = null;
                }
                // A null value is replaced with a default GridMergeManager, so the getter never
                // returns null once the setter has run.
                _mergeManager = value ?? new GridMergeManager();
                // The back-reference is set on every assignment, including the default instance
                // created for null.
                _mergeManager.Grid = this;
                Refresh();
            }
        }
        /// <summary>
        /// Gets or sets keyboard handler.
        /// </summary>
        internal GridKeyboardHandler KeyboardHandler
        {
            // The base handler is cast with "as". If it is not a GridKeyboardHandler, this
            // property returns null instead of throwing.
            get => base.KeyboardHandler as GridKeyboardHandler;
            set => base.KeyboardHandler = value;
        }
        /// <summary>
        /// Gets an <see cref="IDataCollection{T}"/> that represents the Items collection for the underlying data object.
        /// </summary>
        public IDataCollection<object> DataCollection
        {
            get
            {
                return _dataCollection;
            }
        }
        /// <summary>
        /// Gets a collection <see cref="GridColumn"/> objects.
        /// </summary>
        public GridColumnCollection Columns
        {
            get
            {
                return _columns;
            }
        }
        /// <summary>
        /// Gets a collection <see cref="GridRow"/> objects.
        /// </summary>
        public GridRowCollection Rows
        {
            get
            {
                return _rows;
            }
        }
        /// <summary>
        /// Gets a collection <see cref="GridColumn"/> objects.
        /// </summary>
        public GridColumnCollection RowHeaderColumns
        {
            get
            {
                return _rowHeaderColumns;
            }
        }
        /// <summary>
        /// Gets a collection <see cref="GridRow"/> objects.
        /// </summary>
        public GridRowCollection ColumnHeaderRows
        {
            get
            {
                return _columnHeaderRows;
            }
        }
        /// <summary>
        /// Gets a collection <see cref="GridRow"/> objects.
        /// </summary>
        public GridRowCollection ColumnFooterRows
        {
            get
            {
                return _columnFooterRows;
            }
        }
        /// <summary>
        /// Gets cells area <see cref="GridPanel"/> of FlexGrid.
        /// </summary>
        public GridPanel Cells { get; private set; }
        /// <summary>
        /// Gets column header area <see cref="GridPanel"/> of FlexGrid.
        /// </summary>
        public GridPanel ColumnHeaders { get; private set; }
        /// <summary>
        /// Gets the column's footer area <see cref="GridPanel"/> of FlexGrid.
        /// </summary>
        public GridPanel ColumnFooters { get; private set; }
        /// <summary>
        /// Gets row header area <see cref="GridPanel"/> of FlexGrid.
        /// </summary>
        public GridPanel RowHeaders { get; private set; }
        /// <summary>
        /// Gets top left cells area <see cref="GridPanel"/> of FlexGrid.
        /// </summary>
        public GridPanel TopLeftCells => _topLeftCells;
        private GridPanel _topLeftCells;
        /// <summary>
        /// Gets bottom left cells area <see cref="GridPanel"/> of FlexGrid.
        /// </summary>
        public GridPanel BottomLeftCells { get; private set; }
        /// <summary>
        /// Gets maximum number of level of visible groups.
        /// </summary>
        public int MaxGroupLevel
        {
            get
            {
                // This value is read from the content row collection on each call, so it follows
                // the current grouping without being cached.
                return _rows.MaxGroupLevel;
            }
        }

        /// <summary>
        /// <para>WPF automatically generates a peer when this property is true. This enables assistive devices to obtain information about the FlexGrid.
        /// The default value is true.</para>
        /// <para>To disable an automation outcome for FlexGrid's grouping, set <see cref="FlexGrid.GroupingAutomationEnabled"/> property to false.</para>
        /// </summary>
        public bool? AutomationEnabled
        {
            get => AutomationProperties.GetEnabled(this);
            set
            {
                // The cached automation peer is discarded when automation is turned off or cleared
                // to null. This means no stale peer is kept while automation is disabled.
                if (!value.HasValue || !value.Value)
                {
                    _peer = null;
                }
                AutomationProperties.SetEnabled(this, value);
                OnPropertyChanged("AutomationEnabled");
            }
        }

        public event EventHandler<GridScrollTipEventArgs> ScrollTipShown;

        /// <summary>
        /// Raises the <see cref="E:ScrollTipShown" /> event.
        /// </summary>
        /// <param name="e">The <see cref="GridScrollTipEventArgs" /> instance containing the event data.</param>
        protected internal virtual void OnScrollTipShown(GridScrollTipEventArgs e)
        {
            // Raising the event with no subscribers does nothing.
            ScrollTipShown?.Invoke(this, e);
        }

        /// <summary>
        /// Gets the range of visible cells.
        /// </summary>
        public new GridCellRange ViewRange
        {
            get
            {
                // The adapter returns a pair. Only the second item, the range in model
                // coordinates, is used here.
                var tuple = _adapter.ConvertToModelRange(base.ViewRange);
                var viewRange = tuple.Item2;
                // An empty range gives null instead of a zero-sized range. This applies when
                // either the row count or the column count is 0, for example when there are no
                // rows yet. Callers have to check for null.
                return viewRange != null && viewRange.RowsCount > 0 && viewRange.ColumnsCount > 0 ? viewRange : null;
            }
        }

        /// <summary>
        /// Gets the classic style definition similar to the one from the earlier version of the product.
        /// </summary>
        public static Style ClassicStyle
        {
            get
            {
                // A new ResourceDictionary is loaded on every read, so each call parses the
                // dictionary again instead of sharing one cached Style.
                var xamlUrl = new Uri("/C1.WPF.Grid;component/themes/Generic.xaml", UriKind.Relative);
                var resDict = new ResourceDictionary() { Source = xamlUrl };
                // The "as" cast yields null when the key holds something other than a Style.
                return resDict["ClassicStyle"] as Style;
            }
        }

        /// <summary>
        /// Occurs when a column is generated automatically.
        /// </summary>
        public event EventHandler<GridAutoGeneratingColumnEventArgs> AutoGeneratingColumn;
        /// <summary>
        /// Occurs before the items source changes.
        /// </summary>
        public event EventHandler ItemsSourceChanging;
        /// <summary>
        /// Occurs after the items source has changed.
        /// </summary>
        public event EventHandler ItemsSourceChanged;
        /// <summary>
        /// Occurs before a cell goes into edit mode.
        /// </summary>
        public event EventHandler<GridCellEditEventArgs> BeginningEdit;
        /// <summary>
        /// Occurs after a cell goes into edit mode, just before the editor receives focus and on the UI thread.
        /// </summary>
        public event EventHandler<GridCellEditEventArgs> PrepareCellForEdit;
        /// <summary>
        /// Occurs before user changes are committed to the underlying data source.
        /// </summary>
        public event EventHandler<GridCellEditEventArgs> CellEditEnding;
        /// <summary>
        /// Occurs after user changes have been committed to the underlying data source.
        /// </summary>
        public event EventHandler<GridCellEditEventArgs> CellEditEnded;
        /// <summary>
        /// Occurs when a user taps a cell.
        /// </summary>
        public event EventHandler<GridInputEventArgs> CellTapped;

        /// <summary>
        /// Occurs when a user taps a cell twice with one finger or press and hold down the left mouse button and then release it twice.
        /// </summary>
        public event EventHandler<GridInputEventArgs> CellDoubleTapped;
        /// <summary>
        /// Occurs when a user presses and holds down on a cell.
        /// </summary>
        public event EventHandler<GridInputEventArgs> CellLongPressed;
        /// <summary>
        /// Occurs before the <see cref="FlexGrid.Cursor"/> changes.
        /// </summary>
        public event EventHandler<GridCellRangeEventArgs> CursorChanging;
        /// <summary>
        /// Occurs after the <see cref="FlexGrid.Cursor"/> changes.
        /// </summary>
        public event EventHandler<GridCellRangeEventArgs> CursorChanged;
        /// <summary>
        /// Occurs before the selection changes.
        /// </summary>
        public event EventHandler<GridSelectionEventArgs> SelectionChanging;

        #endregion
    }
}
