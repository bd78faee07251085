/*
 * Holds the settings of one chart axis in a report chart field, reads and writes them by property
 * name, and copies them onto a document-level axis. A static props table maps each property name
 * to a writer that leaves out values still at their default, and to a reader that stores straight
 * into the backing field. Four defaults (axis line, major grid, major tick marks and position)
 * come from virtual methods, so the constructor, the ShouldSerialize and Reset helpers and those
 * writers ask the methods rather than constants. Public setters raise OnPropertyChanged only when
 * the value changes; the readers, AssignFrom and ResetToDefaults write fields directly instead of
 * going through the setters.
 */
using System;
using C1.Document.Serialization;
using C1.Document.FlexChart;
using System.ComponentModel;
using System.Collections.Generic;
using C1.Document;
using S = C1.Chart;

namespace C1.Report.FlexChart
{
  /// <summary>
  /// Represents an axis of the chart.
  /// </summary>
  public class Axis : ChartObject, IChartAxis
  {
    /// <summary>
    /// Pairs each serialized name with a writer and a reader for one Axis field. One instance,
    /// s_propsTable, is built once and shared by every axis. Most writers pass the matching Default
    /// constant for the writer to compare against; the four properties whose default is virtual
    /// test ShouldSerializeX instead, because a per-instance default cannot be handed over as a
    /// constant.
    /// </summary>
    class AxisPropsTable : C1PropsTable<Axis>
    {
      public AxisPropsTable()
      {
        // Readers assign the backing field directly, so loading a value does not pass through the
        // public setter and raises no OnPropertyChanged.
        RegisterProp(OriginName, (w1, o) => w1.WriteDouble(OriginName, o._origin, DefaultOrigin), (r, o) => o._origin = r.ReadDouble());
        RegisterProp(MinName, (w1, o) => w1.WriteDouble(MinName, o._min, DefaultMin), (r, o) => o._min = r.ReadDouble());
        RegisterProp(MaxName, (w1, o) => w1.WriteDouble(MaxName, o._max, DefaultMax), (r, o) => o._max = r.ReadDouble());
        RegisterProp(MajorUnitName, (w1, o) => w1.WriteDouble(MajorUnitName, o._majorUnit, DefaultMajorUnit), (r, o) => o._majorUnit = r.ReadDouble());
        RegisterProp(MinorUnitName, (w1, o) => w1.WriteDouble(MinorUnitName, o._minorUnit, DefaultMinorUnit), (r, o) => o._minorUnit = r.ReadDouble());
        RegisterProp(LogBaseName, (w1, o) => w1.WriteDouble(LogBaseName, o._logBase, DefaultLogBase), (r, o) => o._logBase = r.ReadDouble());
        RegisterProp(LabelAngleName, (w1, o) => w1.WriteDouble(LabelAngleName, o._labelAngle, DefaultLabelAngle), (r, o) => o._labelAngle = r.ReadDouble());
        RegisterProp(ReversedName, (w1, o) => w1.WriteBool(ReversedName, o._reversed, DefaultReversed), (r, o) => o._reversed = r.ReadBool());
        // AxisLine's default comes from the virtual DefaultAxisLine, so the writer asks
        // ShouldSerializeAxisLine and writes with no default argument; a subclass that overrides
        // the default also changes what gets left out.
        RegisterProp(AxisLineName, (w1, o) => { if (o.ShouldSerializeAxisLine()) w1.WriteBool(AxisLineName, o._axisLine); },
          (r, o) => o._axisLine = r.ReadBool());
        RegisterProp(LabelsName, (w1, o) => w1.WriteBool(LabelsName, o._labels, DefaultLabels), (r, o) => o._labels = r.ReadBool());
        // Same pattern as AxisLine, because MajorGrid's default comes from the virtual
        // DefaultMajorGrid.
        RegisterProp(MajorGridName, (w1, o) => { if (o.ShouldSerializeMajorGrid()) w1.WriteBool(MajorGridName, o._majorGrid); }, (r, o) => o._majorGrid = r.ReadBool());
        RegisterProp(MinorGridName, (w1, o) => w1.WriteBool(MinorGridName, o._minorGrid, DefaultMinorGrid), (r, o) => o._minorGrid = r.ReadBool());
        // Format and Title go through WriteIfNotNullOrEmpty, so null and an empty string both
        // leave the entry out. On a freshly built axis an empty value therefore reads back as
        // null, since the constructor leaves both fields null.
        RegisterProp(FormatName, (w1, o) => w1.WriteIfNotNullOrEmpty(FormatName, o._format), (r, o) => o._format = r.ReadString());
        RegisterProp(TitleName, (w1, o) => w1.WriteIfNotNullOrEmpty(TitleName, o._title), (r, o) => o._title = r.ReadString());
        RegisterProp(LabelAlignmentName, (w1, o) => w1.WriteEnum(LabelAlignmentName, o._labelAlignment, DefaultLabelAlignment), (r, o) => o._labelAlignment = r.ReadEnum<S.AxisLabelAlignment>());
        // Major tick marks and Position below use ShouldSerializeX, because their defaults come
        // from virtual methods.
        RegisterProp(MajorTickMarksName, (w1, o) => { if (o.ShouldSerializeMajorTickMarks()) w1.WriteEnum(MajorTickMarksName, o._majorTickMarks); },
          (r, o) => o._majorTickMarks = r.ReadEnum<S.TickMark>());
        RegisterProp(MinorTickMarksName, (w1, o) => w1.WriteEnum(MinorTickMarksName, o._minorTickMarks, DefaultMinorTickMarks),
          (r, o) => o._minorTickMarks = r.ReadEnum<S.TickMark>());
        RegisterProp(PositionName, (w1, o) => { if (o.ShouldSerializePosition()) w1.WriteEnum(PositionName, o._position); },
          (r, o) => o._position = r.ReadEnum<S.Position>());
        RegisterProp(OverlappingLabelsName, (w1, o) => w1.WriteEnum(OverlappingLabelsName, o._overlappingLabels, DefaultOverlappingLabels),
          (r, o) => o._overlappingLabels = r.ReadEnum<S.OverlappingLabels>());
        // Styles are written as nested objects only when they differ from their own defaults. They
        // are read into the ChartStyle instance the constructor already created rather than into a
        // new one, so a Style reference held elsewhere stays the one being filled.
        RegisterProp(StyleName, (w1, o) => { if (o._style.ShouldSerialize()) w1.WriteObject(StyleName, o._style); },
          (r, o) => r.ReadObject(o._style));
        RegisterProp(MajorGridStyleName, (w1, o) => { if (o._majorGridStyle.ShouldSerialize()) w1.WriteObject(MajorGridStyleName, o._majorGridStyle); },
          (r, o) => r.ReadObject(o._majorGridStyle));
        RegisterProp(MinorGridStyleName, (w1, o) => { if (o._minorGridStyle.ShouldSerialize()) w1.WriteObject(MinorGridStyleName, o._minorGridStyle); },
          (r, o) => r.ReadObject(o._minorGridStyle));
        RegisterProp(TitleStyleName, (w1, o) => { if (o._titleStyle.ShouldSerialize()) w1.WriteObject(TitleStyleName, o._titleStyle); },
          (r, o) => r.ReadObject(o._titleStyle));
      }
      /// <summary>
      /// These strings are the keys in the serialized form; renaming one stops previously written
      /// data under the old key from being read into that field.
      /// </summary>
      private const String OriginName = "Origin";
      private const String MinName = "Min";
      private const String MaxName = "Max";
      private const String MajorUnitName = "MajorUnit";
      private const String MinorUnitName = "MinorUnit";
      private const String LogBaseName = "LogBase";
      private const String LabelAngleName = "LabelAngle";
      private const String ReversedName = "Reversed";
      private const String AxisLineName = "AxisLine";
      private const String LabelsName = "Labels";
      private const String MajorGridName = "MajorGrid";
      private const String MinorGridName = "MinorGrid";
      private const String FormatName = "Format";
      private const String TitleName = "Title";
      private const String LabelAlignmentName = "LabelAlignment";
      private const String MajorTickMarksName = "MajorTickMarks";
      private const String MinorTickMarksName = "MinorTickMarks";
      private const String PositionName = "Position";
      private const String OverlappingLabelsName = "OverlappingLabels";
      private const String StyleName = "Style";
      private const String MajorGridStyleName = "MajorGridStyle";
      private const String MinorGridStyleName = "MinorGridStyle";
      private const String TitleStyleName = "TitleStyle";
    }
    /// <summary>
    /// Built once for the type and returned by GetPropsTable for every instance.
    /// </summary>
    private static readonly AxisPropsTable s_propsTable = new AxisPropsTable();
    private const double DefaultOrigin = Double.NaN;
    /// <summary>
    /// Defaults used by the writers and mirrored by the literals in ShouldSerialize and
    /// ResetToDefaults. For Min and Max, NaN means the value is left automatic, as their summaries
    /// state.
    /// </summary>
    private const double DefaultMin = Double.NaN, DefaultMax = Double.NaN, DefaultMajorUnit = Double.NaN, DefaultMinorUnit = Double.NaN, DefaultLogBase = Double.NaN, DefaultLabelAngle = 0;
    private const bool DefaultReversed = false, DefaultLabels = true, DefaultMinorGrid = false;
    private const S.AxisLabelAlignment DefaultLabelAlignment = S.AxisLabelAlignment.Center;
    private const S.TickMark DefaultMinorTickMarks = S.TickMark.None;
    private const S.OverlappingLabels DefaultOverlappingLabels = S.OverlappingLabels.Auto;

    /// <summary>
    /// The doubles and bools here start at the same values as the Default constants. _axisLine and
    /// _majorGrid are not initialized here, because their defaults are virtual and are set in the
    /// constructor.
    /// </summary>
    double _origin = Double.NaN, _min = Double.NaN, _max = Double.NaN, _majorUnit = Double.NaN, _minorUnit = Double.NaN, _logBase = Double.NaN, _labelAngle = 0;
    bool _reversed = false, _axisLine, _labels = true, _majorGrid, _minorGrid = false;
    string _format, _title;
    S.AxisLabelAlignment _labelAlignment = 0;
    S.TickMark _majorTickMarks, _minorTickMarks = 0;
    S.Position _position;
    S.OverlappingLabels _overlappingLabels;
    /// <summary>
    /// The four styles are created once in the constructor and never replaced. Serialization,
    /// AssignFrom and CopyTo all work on these same instances.
    /// </summary>
    ChartStyle _style;
    ChartStyle _majorGridStyle;
    ChartStyle _minorGridStyle;
    ChartStyle _titleStyle;

    /// <summary>
    /// owner must not be null, since its Font seeds all four styles. The virtual Default methods
    /// are called here so a subclass override takes effect from construction. Those overrides run
    /// before the subclass constructor body, so an override should not read subclass fields.
    /// </summary>
    internal Axis(FlexChartField owner)
    {
      Owner = owner;
      _axisLine = DefaultAxisLine();
      _majorTickMarks = DefaultMajorTickMarks();
      _position = DefaultPosition();
      _majorGrid = DefaultMajorGrid();
      _style = new ChartStyle(this, owner.Font);
      _majorGridStyle = new ChartStyle(this, owner.Font);
      _minorGridStyle = new ChartStyle(this, owner.Font);
      _titleStyle = new ChartStyle(this, owner.Font);
    }

    /// <summary>
    /// Null and empty both count as having no format; ResetFormat goes back to null.
    /// </summary>
    internal bool HasFormat() { return !String.IsNullOrEmpty(_format); }
    internal void ResetFormat() { _format = null; }

    /// <summary>
    /// Same rule for the title: null or empty means no title.
    /// </summary>
    internal bool HasTitle() { return !String.IsNullOrEmpty(_title); }
    internal void ResetTitle() { _title = null; }

    /// <summary>
    /// The style helpers only delegate to the ChartStyle, which decides for itself whether it
    /// differs from its defaults.
    /// </summary>
    internal bool ShouldSerializeStyle() { return _style.ShouldSerialize(); }
    internal void ResetStyle() { _style.ResetStyle(); }

    internal bool ShouldSerializeTitleStyle() { return _titleStyle.ShouldSerialize(); }
    internal void ResetTitleStyle() { _titleStyle.ResetStyle(); }

    internal bool ShouldSerializeMajorGridStyle() { return _majorGridStyle.ShouldSerialize(); }
    internal void ResetMajorGridStyle() { _majorGridStyle.ResetStyle(); }

    internal bool ShouldSerializeMinorGridStyle() { return _minorGridStyle.ShouldSerialize(); }
    internal void ResetMinorGridStyle() { _minorGridStyle.ResetStyle(); }

    /// <summary>
    /// Compares against the current virtual default, so the result depends on the runtime type. A
    /// value that is the default for one subclass can count as changed for another.
    /// </summary>
    internal bool ShouldSerializePosition() { return _position != DefaultPosition(); }
    internal void ResetPosition() { _position = DefaultPosition(); }

    internal bool ShouldSerializeMajorGrid() { return _majorGrid != DefaultMajorGrid(); }
    internal void ResetMajorGrid() { _majorGrid = DefaultMajorGrid(); }

    internal bool ShouldSerializeMajorTickMarks() { return _majorTickMarks != DefaultMajorTickMarks(); }
    internal void ResetMajorTickMarks() { _majorTickMarks = DefaultMajorTickMarks(); }

    internal bool ShouldSerializeAxisLine() { return _axisLine != DefaultAxisLine(); }
    internal void ResetAxisLine() { _axisLine = DefaultAxisLine(); }

    /// <summary>
    /// True when any setting differs from its default, so an axis still at its defaults can be left
    /// out entirely. Doubles go through Utils.AreDoublesSame because with == a NaN field never
    /// equals Double.NaN, and every axis would then look changed; LabelAngle is compared against 0
    /// the same way. The literals repeat the Default constants, so a change to one must be made in
    /// both places.
    /// </summary>
    internal bool ShouldSerialize()
    {
      return
          !Utils.AreDoublesSame(_origin, Double.NaN) || !Utils.AreDoublesSame(_min, Double.NaN) ||
          !Utils.AreDoublesSame(_max, Double.NaN) || !Utils.AreDoublesSame(_majorUnit, Double.NaN) ||
          !Utils.AreDoublesSame(_minorUnit, Double.NaN) || !Utils.AreDoublesSame(_logBase, Double.NaN) ||
          !Utils.AreDoublesSame(_labelAngle, 0) || _reversed || ShouldSerializeAxisLine() || !_labels || ShouldSerializeMajorGrid() || _minorGrid ||
          !String.IsNullOrEmpty(_format) || !String.IsNullOrEmpty(_title) || _labelAlignment != S.AxisLabelAlignment.Center ||
          ShouldSerializeMajorTickMarks() || _minorTickMarks != S.TickMark.None || ShouldSerializePosition() || _overlappingLabels != S.OverlappingLabels.Auto ||
          _style.ShouldSerialize() || _majorGridStyle.ShouldSerialize() || _minorGridStyle.ShouldSerialize() || _titleStyle.ShouldSerialize();
    }

    /// <summary>
    /// Restores every field without using the setters, so the fields set here raise no
    /// OnPropertyChanged. The four virtual-default fields are reset through their Reset methods, so
    /// each subclass returns to its own defaults.
    /// </summary>
    internal void ResetToDefaults()
    {
      _origin = Double.NaN;
      _min = Double.NaN;
      _max = Double.NaN;
      _majorUnit = Double.NaN;
      _minorUnit = Double.NaN;
      _logBase = Double.NaN;
      _labelAngle = 0;
      _reversed = false;
      // ResetAxisLine picks up DefaultAxisLine, which may be overridden.
      ResetAxisLine();
      _labels = true;
      ResetMajorGrid();
      _minorGrid = false;
      _format = null;
      _title = null;
      _labelAlignment = S.AxisLabelAlignment.Center;
      ResetMajorTickMarks();
      _minorTickMarks = S.TickMark.None;
      ResetPosition();
      _overlappingLabels = S.OverlappingLabels.Auto;
      // Styles are reset in place, so references returned by Style and the other style getters
      // keep pointing at the reset objects.
      _style.ResetStyle();
      _majorGridStyle.ResetStyle();
      _minorGridStyle.ResetStyle();
      _titleStyle.ResetStyle();
    }

    /// <see cref="ChartObject.GetPropsTable"/>
    internal override IC1PropsTable GetPropsTable() { return s_propsTable; }

    /// <summary>
    /// The default value for the <see cref="Axis.AxisLine"/> property.
    /// </summary>
    internal virtual bool DefaultAxisLine() { return true; }

    /// <summary>
    /// The default value for the <see cref="Axis.MajorTickMarks"/> property.
    /// </summary>
    internal virtual S.TickMark DefaultMajorTickMarks() { return S.TickMark.None; }

    /// <summary>
    /// The default value for the <see cref="Axis.Position"/> property.
    /// </summary>
    internal virtual S.Position DefaultPosition() { return S.Position.Auto; }

    /// <summary>
    /// The default value for the <see cref="Axis.MajorGrid"/> property.
    /// </summary>
    internal virtual bool DefaultMajorGrid() { return false; }

    /// <summary>
    /// Copies the axis settings to the specified document axis.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CopyTo(C1.Document.FlexChart.Axis dst)
    {
      // Values go across unchanged, NaN included, so settings left automatic here stay automatic
      // on the document axis.
      dst.Origin = _origin;
      dst.Min = _min;
      dst.Max = _max;
      dst.MajorUnit = _majorUnit;
      dst.MinorUnit = _minorUnit;
      dst.LogBase = _logBase;
      dst.LabelAngle = _labelAngle;
      dst.Reversed = _reversed;
      dst.AxisLine = _axisLine;
      dst.Labels = _labels;
      dst.MajorGrid = _majorGrid;
      dst.MinorGrid = _minorGrid;
      dst.Format = _format;
      dst.Title = _title;
      dst.LabelAlignment = _labelAlignment;
      dst.MajorTickMarks = _majorTickMarks;
      dst.MinorTickMarks = _minorTickMarks;
      dst.Position = _position;
      dst.OverlappingLabels = _overlappingLabels;
      // Styles are copied into the destination's existing style objects through ChartStyle.CopyTo;
      // the style references themselves are not assigned across.
      _style.CopyTo(dst.Style);
      _majorGridStyle.CopyTo(dst.MajorGridStyle);
      _minorGridStyle.CopyTo(dst.MinorGridStyle);
      _titleStyle.CopyTo(dst.TitleStyle);
    }

    /// <see cref="IC1Cloneable.CreateSame"/>
    public override object CreateSame() { return new Axis(Owner as FlexChartField); }

    /// <see cref="IC1Cloneable.AssignFrom"/>
    public override void AssignFrom(object source)
    {
      // A source that is not an Axis is ignored, and this axis stays as it was. Fields are copied
      // directly, so no OnPropertyChanged is raised for them.
      var other = source as Axis;
      if (other == null)
        return;
      _origin = other._origin;
      _min = other._min;
      _max = other._max;
      _majorUnit = other._majorUnit;
      _minorUnit = other._minorUnit;
      _logBase = other._logBase;
      _labelAngle = other._labelAngle;
      _reversed = other._reversed;
      _axisLine = other._axisLine;
      _labels = other._labels;
      _majorGrid = other._majorGrid;
      _minorGrid = other._minorGrid;
      _format = other._format;
      _title = other._title;
      _labelAlignment = other._labelAlignment;
      _majorTickMarks = other._majorTickMarks;
      _minorTickMarks = other._minorTickMarks;
      _position = other._position;
      _overlappingLabels = other._overlappingLabels;
      // Styles are assigned into this axis's own instances, so the objects returned by Style and
      // the other style getters stay the same.
      _style.AssignFrom(other._style);
      _majorGridStyle.AssignFrom(other._majorGridStyle);
      _minorGridStyle.AssignFrom(other._minorGridStyle);
      _titleStyle.AssignFrom(other._titleStyle);
    }

    /// <see cref="ChartObject.Field"/>
    public override FlexChartFieldBase Field
    {
      // Owner is whatever the constructor received; the cast throws InvalidCastException if that
      // object is not a FlexChartFieldBase.
      get { return (FlexChartFieldBase)Owner; }
    }

    /// <summary>
    /// Gets or sets the axis position.
    /// </summary>
    public S.Position Position
    {
      // No DefaultValue attribute here: the default comes from the virtual DefaultPosition, which
      // a fixed attribute value could not follow.
      get { return _position; }
      set
      {
        // Each setter returns early on an unchanged value, so listeners hear only about real
        // changes.
        if (_position == value) return;
        _position = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets the location where the axis crosses the other axis.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double Origin
    {
      get { return _origin; }
      set
      {
        // For doubles the check uses ==, so assigning NaN to a field that is already NaN still
        // counts as a change and raises OnPropertyChanged. Repeating any other value is skipped.
        if (_origin == value) return;
        _origin = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether axis is reversed.
    /// </summary>
    [DefaultValue(false)]
    public bool Reversed
    {
      get { return _reversed; }
      set
      {
        if (_reversed == value) return;
        _reversed = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether to draw tick labels.
    /// </summary>
    [DefaultValue(true)]
    public bool Labels
    {
      get { return _labels; }
      set
      {
        if (_labels == value) return;
        _labels = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets the angle of the axis labels in degrees.
    /// </summary>
    [DefaultValue(0d)]
    public double LabelAngle
    {
      get { return _labelAngle; }
      set
      {
        // Same == check as Origin; a NaN angle never matches itself, so assigning it again raises
        // OnPropertyChanged each time.
        if (_labelAngle == value) return;
        _labelAngle = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets the format string for tick labels.
    /// </summary>
    public string Format
    {
      get { return _format; }
      set
      {
        // String == compares contents, so an equal string is skipped. Changing null to empty still
        // counts as a change, even though HasFormat treats both as no format.
        if (_format == value) return;
        _format = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets the title of the axis.
    /// </summary>
    public string Title
    {
      get { return _title; }
      set
      {
        // Same content comparison as Format; null and empty differ here but are both left out when
        // writing.
        if (_title == value) return;
        _title = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets axis title style.
    /// </summary>
    public ChartStyle TitleStyle { get { return _titleStyle; } }
    /// <summary>
    /// Gets or sets a value indicating whether to show axis tick marks.
    /// </summary>
    public S.TickMark MajorTickMarks
    {
      // No DefaultValue attribute, because the default comes from the virtual
      // DefaultMajorTickMarks.
      get { return _majorTickMarks; }
      set
      {
        if (_majorTickMarks == value) return;
        _majorTickMarks = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether to show axis grid lines.
    /// </summary>
    public bool MajorGrid
    {
      // No DefaultValue attribute, because the default comes from the virtual DefaultMajorGrid.
      get { return _majorGrid; }
      set
      {
        if (_majorGrid == value) return;
        _majorGrid = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets axis major gridlines style.
    /// </summary>
    public ChartStyle MajorGridStyle { get { return _majorGridStyle; } }
    /// <summary>
    /// Gets or sets a value indicating how far apart ticks and gridlines are placed.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double MajorUnit
    {
      get { return _majorUnit; }
      set
      {
        // NaN is the default; as with Origin, setting NaN again raises OnPropertyChanged.
        if (_majorUnit == value) return;
        _majorUnit = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether to show minor axis tick marks.
    /// </summary>
    [DefaultValue(S.TickMark.None)]
    public S.TickMark MinorTickMarks
    {
      get { return _minorTickMarks; }
      set
      {
        // Enum values compare by value, so repeating the current tick mark setting is skipped.
        if (_minorTickMarks == value) return;
        _minorTickMarks = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether to show minor axis gridlines.
    /// </summary>
    [DefaultValue(false)]
    public bool MinorGrid
    {
      get { return _minorGrid; }
      set
      {
        // Default false, matching DefaultMinorGrid and the literal in ShouldSerialize.
        if (_minorGrid == value) return;
        _minorGrid = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets axis minor gridlines style.
    /// </summary>
    public ChartStyle MinorGridStyle { get { return _minorGridStyle; } }
    /// <summary>
    /// Gets or sets a value indicating how far apart minor ticks and gridlines are placed.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double MinorUnit
    {
      get { return _minorUnit; }
      set
      {
        // NaN is the default, as for MajorUnit, and the setter compares with == in the same way.
        if (_minorUnit == value) return;
        _minorUnit = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets a value indicating log base (for logarithmic axis).
    /// </summary>
    [DefaultValue(double.NaN)]
    public double LogBase
    {
      get { return _logBase; }
      set
      {
        // NaN is the default and is passed to the document axis unchanged by CopyTo.
        if (_logBase == value) return;
        _logBase = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether to draw axis line.
    /// </summary>
    public bool AxisLine
    {
      // No DefaultValue attribute, because the default comes from the virtual DefaultAxisLine.
      get { return _axisLine; }
      set
      {
        if (_axisLine == value) return;
        _axisLine = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets value that specifies how axis labels are aligned, i.e. major ticks.
    /// </summary>
    [DefaultValue(S.AxisLabelAlignment.Center)]
    public S.AxisLabelAlignment LabelAlignment
    {
      get { return _labelAlignment; }
      set
      {
        // Center is the default; any other value makes ShouldSerialize return true.
        if (_labelAlignment == value) return;
        _labelAlignment = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets a value indicating minimum value displayed on the axis.
    /// Set this property to double.NaN (default) for automatic.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double Min
    {
      get { return _min; }
      set
      {
        // NaN leaves the minimum automatic. The setter stores any double as given; no ordering
        // against Max is applied here.
        if (_min == value) return;
        _min = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets a value indicating maximum value displayed on the axis.
    /// Set this property to double.NaN (default) for automatic.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double Max
    {
      get { return _max; }
      set
      {
        // NaN leaves the maximum automatic; the value is stored as given, just as in Min.
        if (_max == value) return;
        _max = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets axis style.
    /// </summary>
    public ChartStyle Style { get { return _style; } }
    /// <summary>
    /// Gets or sets value that specifies how axis labels overlap is handled.
    /// </summary>
    [DefaultValue (S.OverlappingLabels.Auto)]
    public S.OverlappingLabels OverlappingLabels
    {
      get { return _overlappingLabels; }
      set
      {
        // Auto is the default; any other value is written and makes ShouldSerialize return true.
        if (_overlappingLabels == value) return;
        _overlappingLabels = value;
        OnPropertyChanged();
      }
    }
  }
}
