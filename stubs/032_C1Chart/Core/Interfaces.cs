// Stand-in for the chart core's contracts between the renderers and the chart objects (namespace
// C1.Chart): charts, series, axes, legends, data labels, plot areas and the special series, with
// the members that the renderers call and that the WPF chart (041), the diagram (045) and
// C1.Document's chart (014, 002) implement.
using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.Chart
{
    /// <summary>
    /// A chart as the renderers see it: titles, legend and styles.
    /// </summary>
    public interface IChartBase : IStyleProvider
    {
        string Header { get; set; }
        string Footer { get; }
        ILegend Legend { get; }
        int SelectedIndex { get; }
        object GetColor(int index);
        _Margin GetMargin();
        void Paint(IRenderEngine engine, double x, double y, double width, double height);
        void OnRendering(IRenderEngine engine, double width, double height);
        void OnRendered(IRenderEngine engine, double width, double height);
    }

    /// <summary>
    /// A chart whose changes can be batched: it is not redrawn between BeginUpdate and EndUpdate.
    /// </summary>
    public interface ISupportBatchUpdate
    {
        void BeginUpdate();
        void EndUpdate();
    }

    /// <summary>
    /// A chart with axes and series.
    /// </summary>
    public interface IChart : IChartBase
    {
        IAxis AxisX { get; }
        IAxis AxisY { get; }
        IDataLabel DataLabel { get; }
        ChartType ChartType { get; set; }
        Stacking Stacking { get; set; }
        IList<ISeries> Series { get; set; }
        ISeries SelectedSeries { get; }

        List<IAxis> GetAxes();
        _Rect GetPlotRect();
        _Margin GetPlotMargin();
        bool IsRotated();
        List<object> GetXItems();
        object GetOption(string name);
        ISeries CreateSeries();
        IList<IPlotArea> GetPlotAreas();

        void OnRenderingData(IRenderEngine engine);
        bool OnLabelRendering(IRenderEngine engine, ref string text, ISeries series, int index, ref double x, ref double y);
        void OnLabelRendered(IRenderEngine engine, string text, ISeries series, int index, double x, double y);
    }

    /// <summary>
    /// A series as the renderers see it.
    /// </summary>
    public interface ISeries : IStyleProvider
    {
        string Name { get; set; }
        ChartType? ChartType { get; set; }
        IAxis AxisX { get; }
        IAxis AxisY { get; }
        IChart Chart { get; set; }
        object DataSource { get; set; }
        string Binding { get; set; }
        string BindingX { get; set; }
        IDataLabel DataLabel { get; }
        SeriesVisibility Visibility { get; set; }
        SymbolMarker SymbolMarker { get; set; }
        int SymbolSize { get; set; }
        int StackingGroup { get; set; }
        string LegendGroup { get; set; }
        bool HasCustomSymbol { get; }

        double[] GetValues(int dim);
        DataType GetDataType(int dim);
        object GetItem(int index);
        _Rect? GetDataRect(_Rect currentRect);

        int GetLegendItemLength();
        string GetLegendItemName(int index);
        string GetLegendItemGroup(int index);
        object GetLegendItemImageSource(int index, ref _Size imageSize);
        _Style GetLegendItemStyle(int index);

        bool OnRendering(IRenderEngine engine);
        void OnRendered(IRenderEngine engine);
        bool OnSymbolRendering(IRenderEngine engine, int index, double x, double y);
        void OnSymbolRendered(IRenderEngine engine, int index, double x, double y);
    }

    /// <summary>
    /// An axis as the renderers see it; AxisRenderer does the layout and drawing.
    /// </summary>
    public interface IAxis
    {
        IChart Chart { get; set; }
        AxisType AxisType { get; }
        Position Position { get; }
        string Binding { get; }
        IEnumerable ItemsSource { get; }
        double Origin { get; }
        bool Reversed { get; }
        bool Labels { get; }
        TickMark MajorTickMarks { get; }
        bool MajorGrid { get; }
        double MajorUnit { get; }
        TickMark MinorTickMarks { get; }
        bool MinorGrid { get; }
        double MinorUnit { get; }
        double LogBase { get; }
        bool AxisLine { get; }
        AxisLabelAlignment LabelAlignment { get; }
        double LabelAngle { get; }
        double Min { get; }
        double Max { get; }
        string Format { get; }
        string Title { get; }
        int StaggeredLines { get; }
        OverlappingLabels OverlappingLabels { get; }
        _Size AnnoSize { get; set; }
        bool HasOrigin { get; set; }
        _Size DesiredSize { get; set; }
        _Rect Rect { get; }
        Dictionary<double, string> CustomLabels { get; set; }
        string PlotAreaName { get; }
        string GroupNames { get; set; }
        string GroupItemsPath { get; set; }
        AxisGroupSeparator GroupSeparator { get; set; }
        IAxisGroupProvider GroupProvider { get; set; }
        AxisLabelAlignment GroupTitleAlignment { get; set; }
        int GroupVisibilityLevel { get; set; }
        int TickLength { get; set; }
        bool LabelMin { get; set; }
        bool LabelMax { get; set; }
        TimeUnits TimeUnit { get; set; }

        double Convert(double value);
        double ConvertBack(double pixel);
        double GetMin();
        double GetMax();
        double GetHeight(IRenderEngine engine, double axisLength);
        void Layout(_Rect plotRect, _Rect viewRect);
        void Render(IRenderEngine engine);
        void RenderPolar(IRenderEngine engine, IRadarChart radar);
        void UpdateActualLimits(DataType? dataType, double min, double max, List<string> labels, List<double> values);
        string FormatValue(double value);
        void SetCustomConversion(Func<double, double, double, double> convert, Func<double, double, double, double> convertBack);
        List<double> GetValues();
        void SetChartType(ChartType? chartType);
        _Style GetGroupStyle();
        void SetGroupStyle(_Style style);
    }

    /// <summary>
    /// A legend as the renderers see it; LegendRenderer does the layout and drawing.
    /// </summary>
    public interface ILegend : IStyleProvider
    {
        Position Position { get; set; }
        string Title { get; }
        Orientation Orientation { get; }
        bool Reversed { get; }
        int ItemMaxWidth { get; set; }
        TextWrapping TextWrapping { get; set; }

        Position GetPosition(double width, double height);
        _Size GetDesiredSize(IRenderEngine engine, double width, double height);
        void Render(IRenderEngine engine, Position position, _Rect rect);
        int HitTest(double x, double y);
    }

    /// <summary>
    /// A legend that scrolls its items.
    /// </summary>
    public interface IScrollableLegend : ILegend
    {
        LegendScrollBars ScrollBars { get; }
        int ScrollPosition { get; set; }
        _Size ScrollBarSize { get; }
        void ShowScrollBar(_Rect rect, int min, int max, int largeChange);
        void HideScrollBar();
    }

    /// <summary>
    /// The data labels of a chart or series.
    /// </summary>
    public interface IDataLabel : IStyleProvider
    {
        string Content { get; set; }
        LabelPosition Position { get; set; }
        bool Border { get; set; }
        bool ConnectingLine { get; set; }
        int Offset { get; set; }
        LabelOverlapping Overlapping { get; set; }
        LabelOverlappingOptions OverlappingOptions { get; set; }
        ContentOptions ContentOptions { get; set; }
        int Angle { get; set; }
        int MaxWidth { get; set; }
        int MaxLines { get; set; }
        int MaxAutoLabels { get; set; }
    }

    /// <summary>
    /// The data labels of a pie.
    /// </summary>
    public interface IPieDataLabel : IStyleProvider
    {
        string Content { get; }
        PieLabelPosition Position { get; }
        bool Border { get; }
        bool ConnectingLine { get; }
        int Offset { get; }
        PieLabelOverlapping Overlapping { get; }
    }

    /// <summary>
    /// A plot area of a chart (rows and columns of plots).
    /// </summary>
    public interface IPlotArea
    {
        string Name { get; }
        GridLength Width { get; }
        GridLength Height { get; }
        _Rect Rect { get; set; }
    }

    /// <summary>
    /// More settings of an axis: a formatter of its labels, rounded limits, the angle of the title.
    /// </summary>
    public interface IAxis2
    {
        ICustomFormatter Formatter { get; }
        bool RoundLimits { get; }
        double TitleAngle { get; }
    }

    /// <summary>
    /// A pie chart: its values, names and data labels, and the slice and label events.
    /// </summary>
    public interface IPieChart : IChartBase
    {
        IPieDataLabel DataLabel { get; }
        bool Reversed { get; }
        double StartAngle { get; }
        double InnerRadius { get; }
        double Offset { get; }
        ChartSelectionMode SelectionMode { get; }
        double SelectedItemOffset { get; }
        Position SelectedItemPosition { get; }
        double[] GetValues();
        string[] GetNames();
        string[] GetLegendLabels();
        object GetItem(int index);
        double GetSum();

        bool OnSliceRendering(IRenderEngine engine, double centerX, double centerY, int index, double radius, double innerRadius, double angle, double sweep);
        void OnSliceRendered(IRenderEngine engine, double centerX, double centerY, int index, double radius, double innerRadius, double angle, double sweep);
        bool OnLabelRendering(IRenderEngine engine, ref string text, double centerX, double centerY, int index, double radius, double innerRadius, double angle, double sweep);
        void OnLabelRendered(IRenderEngine engine, string text, double centerX, double centerY, int index, double radius, double innerRadius, double angle, double sweep);
    }

    /// <summary>
    /// A pie chart of several groups of values, drawn side by side.
    /// </summary>
    public interface IMultiPieChart
    {
        int NGroups { get; }
        double[] GetValues(int group);
        string GetGroupName(int group);
    }

    /// <summary>
    /// A pie chart of hierarchical data.
    /// </summary>
    public interface ISunburst : IPieChart
    {
        TreeItem GetTreeItem(int index);
    }

    /// <summary>
    /// A chart drawn around a circle.
    /// </summary>
    public interface IRadarChart : IChart
    {
        bool Reversed { get; }
        double StartAngle { get; }
        _Point Center { get; }
        double Radius { get; }
        bool IsPolar { get; }
        _Point Convert(_Point point);
        double ConvertAngle(double value);
    }

    /// <summary>
    /// A tree map: its items and bindings, and the node and label events.
    /// </summary>
    public interface ITreeMap : IChartBase
    {
        IDataLabel DataLabel { get; }
        IEnumerable Items { get; }
        string Binding { get; }
        string BindingName { get; }
        string ChildItemsPath { get; }
        int MaxDepth { get; }
        TreeMapType ChartType { get; }
        string[] GetLegendLabels();

        void OnNodeRendering(IRenderEngine engine, object item, double x, double y, double width, double height, int depth, bool isTitle);
        void OnNodeRendered(IRenderEngine engine, object item, double x, double y, double width, double height, int depth, bool isTitle);
        bool OnLabelRendering(IRenderEngine engine, ref string text, object item, _Point pt);
        void OnLabelRendered(IRenderEngine engine, string text, object item, _Point pt);
    }

    /// <summary>
    /// A chart that animates its series: T runs from 0 to 1 over an animation.
    /// </summary>
    public interface IAnimatedChart
    {
        bool IsAnimating { get; }
        double T { get; }
        bool AnimateAxes { get; }
        object DataSource { get; }
        double[] TransformValues(double[] values, AxisType axisType, ISeries series);
        ISeries[] GetSeries();
        bool IsVisible(ISeries series);
    }

    /// <summary>
    /// A pie chart that animates its slices.
    /// </summary>
    public interface IAnimatedPieChart
    {
        bool IsAnimating { get; }
        double T { get; }
        object DataSource { get; }
        double[] TransformValues(double[] values);
        void Transform(PieSlice slice);
    }

    /// <summary>
    /// Collects the areas of the drawn data points for hit testing.
    /// </summary>
    public interface IHitTester
    {
        void Add(_Rect rect, int seriesIndex, int pointIndex, double dataX, double dataY);
    }

    /// <summary>
    /// Gives named values of an object to the renderers.
    /// </summary>
    public interface IValueProvider
    {
        object GetValue(string name);
    }

    /// <summary>
    /// A series with axes of its own.
    /// </summary>
    public interface IAxesProvider
    {
        List<IAxis> GetAxes();
    }

    /// <summary>
    /// A series whose legend items are drawn as other chart types.
    /// </summary>
    public interface ILegendItemsProvider
    {
        ChartType GetChartType(int index);
    }

    /// <summary>
    /// An object that gives legend items of its own.
    /// </summary>
    public interface ILegendProvider
    {
        int GetLegendItemLength();
        string GetLegendItemName(int index);
        _Style GetLegendItemStyle(int index);
    }

    /// <summary>
    /// A chart that names its legend items itself.
    /// </summary>
    public interface ILegendLabelsProvider
    {
        List<string> GetLegendLabels();
    }

    /// <summary>
    /// Maps values to colors.
    /// </summary>
    public interface IColorScale
    {
        IColorAxis Axis { get; }
        int Convert(double value);
    }

    /// <summary>
    /// An axis that shows a color scale.
    /// </summary>
    public interface IColorAxis : IAxis
    {
        IColorScale GetScale();
        object CreateGradientBrush(int color1, int color2, _Point pt1, _Point pt2, _Rect rect);
    }

    /// <summary>
    /// An element that draws part of itself.
    /// </summary>
    public interface ICustomRendering
    {
        bool OnRendering(IRenderEngine engine);
        void OnRendered(IRenderEngine engine);
    }

    /// <summary>
    /// A chart that has a size of its own.
    /// </summary>
    public interface ISizeProvider
    {
        _Size Measure(IRenderEngine engine);
    }

    /// <summary>
    /// A chart whose palette colors are drawn with an opacity.
    /// </summary>
    public interface IPalette
    {
        double Alpha { get; }
    }

    /// <summary>
    /// A chart whose styles may hold brushes of its own (written by StyleSerializer).
    /// </summary>
    public interface IBrushConverter
    {
    }

    /// <summary>
    /// A chart that provides its renderer.
    /// </summary>
    public interface IRendererProvider
    {
        ChartRendererBase CreateRenderer();
    }

    public interface IWaterfall : ISeries
    {
        double? Start { get; }
        string StartLabel { get; }
        bool ShowTotal { get; }
        string TotalLabel { get; }
        bool ShowIntermediateTotal { get; }
        IList<int> IntermediateTotalPositions { get; }
        object IntermediateTotalLabels { get; }
        bool RelativeData { get; }
        double[] GetYValues();
        bool IsIntermediateTotal(int index);
        void UpdateXItems(List<object> items);
    }

    public interface IHistogramSeries : IDistributionSeries
    {
        HistogramAppearance HistogramAppearance { get; set; }
        INormalCurve NormalCurve { get; }
    }

    public interface IDistributionSeries
    {
        double BinWidth { get; }
    }

    public interface IRangedHistogramSeries : IDistributionSeries
    {
        string[] GetXLabels();
    }

    public interface INormalCurve
    {
    }

    public interface IBoxWhisker : ISeries
    {
        QuartileCalculation QuartileCalculation { get; }
        bool ShowOutliers { get; }
        List<BoxData> GetBoxData();
        int GetXItemCount();
        List<object> UpdateXItems(List<object> items);
    }

    public interface IBreakEven : ISeries
    {
        double FixedCost { get; }
        double VariableCost { get; }
        double SalesPrice { get; }
    }

    public interface IHeatmap : ISeries
    {
        double StartX { get; }
        double StartY { get; }
        double StepX { get; }
        double StepY { get; }
        IColorScale ColorScale { get; }
    }
}
