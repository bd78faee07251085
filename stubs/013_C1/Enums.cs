// Stand-in for enumerations of the suite's report engine (C1.Report) that part 013 uses and no
// file of the part holds; members as their callers (the engine, Prisarix.Report, VeltaZa) name
// them.
global using BorderStyleEnum = C1.Document.DashStyle;
using System;

namespace C1.Report
{
    public enum AnchorEnum
    {
        Top,
        Bottom,
        TopAndBottom,
    }

    [Flags]
    public enum AutoSizeBehavior
    {
        None = 0,
        CanGrow = 1,
        CanShrink = 2,
        GrowAndShrink = CanGrow | CanShrink,
    }


    public enum CheckMarkStyle
    {
        Standard,
        CheckBox,
        CrossBox,
        RadioButton,
        CustomSymbol,
        CustomImage,
    }

    public enum ColumnLayoutEnum
    {
        Down,
        Across,
        Labels,
    }

    public enum DataProvider
    {
        Auto,
    }

    /// <summary>
    /// Text alignment in a field; General puts text left and numbers right, at the top.
    /// </summary>
    public enum FieldAlignEnum
    {
        General,
        LeftTop,
        CenterTop,
        RightTop,
        LeftMiddle,
        CenterMiddle,
        RightMiddle,
        LeftBottom,
        CenterBottom,
        RightBottom,
    }

    public enum FilterExpressionSyntax
    {
        DataView,
    }

    public enum FontEmbedType
    {
        None,
        Auto,
    }

    public enum ForcePageBreakEnum
    {
        None,
        Before,
        After,
    }

    public enum GrowShrinkModeEnum
    {
        C1Report,
        ShiftOnly,
    }

    public enum HdrFtrEnum
    {
        AllPages,
        NotWithReportHdr,
        NotWithReportFtr,
        NotWithReportHdrFtr,
    }

    public enum OrientationEnum
    {
        Auto,
        Portrait,
        Landscape,
    }

    public enum ParameterPassingMode
    {
        Default,
        Literal,
    }

    public enum PictureAlignEnum
    {
        LeftTop,
        CenterTop,
        RightTop,
        LeftMiddle,
        CenterMiddle,
        RightMiddle,
        LeftBottom,
        CenterBottom,
        RightBottom,
    }

    public enum PictureScaleEnum
    {
        Clip,
        Stretch,
        Scale,
        Tile,
        Hide,
        None,
        AutoSingePage,
        AutoMultiplePage,
    }

    public enum PictureShowEnum
    {
        AllPages,
        FirstPage,
        AllButFirstPage,
        NoPages,
    }

    public enum RecordSourceType
    {
        Auto,
    }

    public enum RunningSumEnum
    {
        NoRunningSum,
        SumOverGroup,
    }

    /// <summary>
    /// Section types: the fixed sections, then a header and a footer for each group level.
    /// </summary>
    public enum SectionTypeEnum
    {
        Undefined = -1,
        Detail = 0,
        Header,
        Footer,
        PageHeader,
        PageFooter,
        GroupHeader1,
    }

    public enum SortDirection
    {
        Ascending,
        Descending,
    }

    public enum SplitBehavior
    {
        SplitIfNeeded,
        KeepTogether,
        Never,
    }

    public enum WatermarkVisibility
    {
        AllPages,
        FirstPage,
        AllButFirstPage,
        Hidden,
        Hide = Hidden,
    }
}
