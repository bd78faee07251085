using System;
using System.ComponentModel;
using C1.Interop;

namespace C1.Report
{
  /// <summary>
  /// Represents a section in <see cref="FlexReport"/>.
  /// </summary>
  public class Section : VisualReportObject
  {
    const int FLAG_VISIBLE = 1;
    const int FLAG_REPEAT_ON_NEW_PAGE = 2;
    const int FLAG_PRINT_AT_PAGE_BOTTOM = 4;
    internal const int UseColumnLayoutFlag = 8;

    SectionTypeEnum m_type = SectionTypeEnum.Undefined;
    int m_flags = FLAG_VISIBLE | UseColumnLayoutFlag;
    AutoSizeBehavior m_autoHeight = AutoSizeBehavior.CanGrow;
    SplitBehavior m_splitBehavior = SplitBehavior.KeepTogether;
    private static readonly SectionPropsTable propsTable = new SectionPropsTable();

    // All properties put here MUST be registered in the SectionPropsTable class.

    FlexReport m_flows;
    SubSectionCollection m_subSections;
    SectionFieldFilter m_fieldsList;
    ForcePageBreakEnum m_forcePageBreak;
    string m_onFormat;
    string m_onPrint;
    double? m_renderHeight;

    /// <summary>
    /// Creates an instance of the <see cref="Section"/> class.
    /// </summary>
    Section()
    {
      m_subSections = new SubSectionCollection(this);
      m_fieldsList = new SectionFieldFilter(this);
    }
    /// <summary>
    /// Every section is created with one sub-section, so SubSections[0] always exists for Height
    /// and Import.
    /// </summary>
    internal Section(FlexReport report, SectionTypeEnum type, string name, bool visible)
      : this()
    {
      m_flows = report;
      m_type = type;
      name = name;
      SetFlag(FLAG_VISIBLE, visible);
      SubSection sectionPart = new SubSection() { ParentSection = this };
      m_subSections.AddItem(sectionPart);
    }

    /// <inheritdoc />
    protected override Document.Serialization.IC1PropsTable GetPropsTable()
    {
      return propsTable;
    }

    #region Serialization

    /// <inheritdoc />
    protected internal override void Import(Document.Serialization.XmlNodeWrapperBase node)
    {
      name = Legacy.Utils.ReadString(node, "Name", null);
      m_type = Legacy.Utils.ReadEnum<SectionTypeEnum>(node, "Type", m_type);
      // Older layouts store a single height and split and auto-height settings on the section;
      // they are copied to the first sub-section so layout code that reads sub-sections sees the
      // same values.
      m_subSections[0].height = Legacy.Utils.ReadDouble(node, "Height", 0);
      m_subSections[0].Name = m_subSections.GetUniqueName();
      // The legacy boolean maps onto SplitBehavior: missing or true gives KeepTogether, false
      // gives SplitIfNeeded.
      if (Legacy.Utils.ReadBool(node, "KeepTogether", true))
      {
        m_splitBehavior = SplitBehavior.KeepTogether;
      }
      else
      {
        m_splitBehavior = SplitBehavior.SplitIfNeeded;
      }
      m_subSections[0].splitBehavior = m_splitBehavior;
      Legacy.Utils.ReadFlag(ref m_flags, FLAG_PRINT_AT_PAGE_BOTTOM, node, "PrintAtPageBottom", false);
      Legacy.Utils.ReadFlag(ref m_flags, FLAG_VISIBLE, node, "Visible", true);
      m_forcePageBreak = Legacy.Utils.ReadEnum<ForcePageBreakEnum>(node, "ForcePageBreak", ForcePageBreakEnum.None);
      m_autoHeight = Legacy.Utils.ReadAutoHeight(node, AutoSizeBehavior.CanGrow);
      m_subSections[0].autoHeight = m_autoHeight;
      ((Document.C1SolidBrush)Background).SetColor(FlexReport.LegacyUtils.ReadColor(node, "BackColor", C1Colors.Transparent));
      Legacy.Utils.ReadFlag(ref m_flags, FLAG_REPEAT_ON_NEW_PAGE, node, "Repeat", false);
      tag = Legacy.Utils.ReadTag(node, "Tag", null);
      m_onFormat = Legacy.Utils.ReadString(node, "OnFormat", null);
      m_onPrint = Legacy.Utils.ReadString(node, "OnPrint", null);
    }

    #endregion

    #region Internal methods

    bool ChechFlag(int flag)
    {
      return Document.Utils.GetFlag(m_flags, flag);
    }
    internal void SetFlag(int flag, bool value)
    {
      Document.Utils.SetFlag(ref m_flags, flag, value);
    }

    /// <inheritdoc />
    protected internal override ReportObject CreateSame()
    {
      return new Section();
    }

    /// <inheritdoc />
    protected internal override void BeforeRender()
    {
      base.BeforeRender();
      foreach (SubSection sp in m_subSections)
      {
        sp.BeforeRender();
      }
    }

    /// <inheritdoc />
    protected internal override void AfterRender()
    {
      base.AfterRender();
      foreach (SubSection sp in m_subSections)
      {
        sp.AfterRender();
      }
    }

    internal void PrecalculateFieldValues()
    {
      foreach (FieldBase fld in ParentReport.RenderFields)
      {
        if (fld.Section == Type)
        {
          fld.PrecalculateValues();
        }
      }
    }

    internal void ResetRenderState()
    {
      OutlineLabel.ResetValue();
      Bookmark.ResetValue();
      foreach (SubSection ssp in m_subSections)
      {
        ssp.ResetRenderState();
      }
    }

    internal void ComputeLayoutHeight(bool isCalc, bool processFormattingEvent = true)
    {
      // Render state is reset first so the outline label, bookmark and sub-section state from a
      // previous pass don't carry into this height.
      ResetRenderState();

      // The OnFormat script runs before fields are evaluated and arranged, so changes it makes to
      // fields or visibility are reflected in the computed height.
      if (processFormattingEvent)
        m_flows.ExecuteOnFormatScript(this);

      foreach (FieldBase field in ParentReport.RenderFields)
      {
        if (field.Section == Type)
        {
          if (field is Field f)
            f.EvaluateValue(isCalc);
        }
      }

      // Assigning a value here makes Calculated true from this point on, even if the section has
      // no visible sub-sections and the height stays at the border sum.
      m_renderHeight = 0d;
      foreach (SubSection sp in m_subSections)
      {
        // Hidden sub-sections add nothing to the height and are not arranged.
        if (sp.Visible)
        {
          sp.ArrangeFields();
          m_renderHeight = m_renderHeight + sp.RenderHeight;
        }
      }
      // Half of each horizontal border width is added, so a 2-unit top border and a 4-unit bottom
      // border add 1 + 2 = 3 to the summed sub-section heights.
      m_renderHeight = m_renderHeight + Border.Top.ActualWidth / 2 + Border.Bottom.ActualWidth / 2;
    }

    internal SectionRenderBrick CreateRenderBrick()
    {
      SectionRenderBrick rs = new SectionRenderBrick(this);
      rs.SectionType = Type;
      rs.SplitBehavior = SplitBehavior;
      rs.Repeat = Repeat;
      rs.PrintAtPageBottom = PrintAtPageBottom;
      // Report and page headers and footers always span the full width and never use columns;
      // other sections use Down or Across from the report layout only while UseColumnLayout is
      // set.
      rs.ColumnMode = Type == SectionTypeEnum.Footer ||
                Type == SectionTypeEnum.Header ||
                Type == SectionTypeEnum.PageFooter ||
                Type == SectionTypeEnum.PageHeader
        ? SectionColumnMode.None
        : (UseColumnLayout
          ? (ParentReport.Layout.ColumnLayout == ColumnLayoutEnum.Down ? SectionColumnMode.Down : SectionColumnMode.Across)
          : SectionColumnMode.None);
      rs.RenderObject = new Document.RenderArea();
      rs.RenderObject.Tag = (int)Type;
      rs.RenderFragment = new Document.RenderAreaFragment(rs.RenderObject);
      rs.RenderObject.BordersSplitVertMode = BordersSplitVertMode;
      rs.RenderObject.BordersSplitHorzMode = BordersSplitHorzMode;

      rs.SetBorder(Border);
      // A repeated section never carries a Before page break onto its brick, since the section is
      // output again on each new page; After and other values pass through unchanged. A
      // non-repeated section keeps its setting as is.
      rs.ForcePageBreak = !Repeat ? m_forcePageBreak : m_forcePageBreak == ForcePageBreakEnum.Before ? ForcePageBreakEnum.None : m_forcePageBreak;

      double curTop = 0;
      double max = 0;
      // Visible sub-sections are stacked top to bottom in collection order; each brick is moved to
      // x = 0 at the running top, so heights 10 and 15 give tops 0 and 10 and a total of 25.
      foreach (SubSection sp in m_subSections)
      {
        if (sp.Visible)
        {
          Rendering.SubSectionBrick ssBrick = sp.CreateBrick(rs);
          rs.m_bricks.Add(ssBrick);

          Rect bounds = ssBrick.Bounds;
          ssBrick.Bounds = new Rect(0, curTop, bounds.Width, bounds.Height);
          curTop += bounds.Height;
          max = Math.Max(max, bounds.Width);
        }
      }
      // All sub-section bricks are widened to the widest one, so the section renders as a single
      // rectangle.
      foreach (Rendering.SubSectionBrick ssbrick in rs.m_bricks)
      {
        ssbrick.Width = max;
      }

      // The brick height adds the border offsets to the stacked heights, which matches the
      // half-border sum used in ComputeLayoutHeight.
      rs.Bounds = new Rect(0, 0, max, curTop + rs.TopOffset + rs.BottomOffset);

      rs.Outline = Rendering.OutlineInfo.Build(OutlineLabel, Name, OutlineParent);
      rs.RenderObject.Bookmark = Bookmark.Value;
      return rs;
    }

    internal void ApplyStyle(SectionRenderBrick renderSection)
    {
      // The style is built once and cached; later calls reuse it, so changes to Border or
      // Background afterwards won't appear until the cache is cleared.
      if (m_StyleCache.Style == null)
      {
        var key = new Rendering.StyleKey()
        {
          Border = Border,
          Background = Background
        };
        m_StyleCache.BuildStyle(key);
      }
      renderSection.RenderObject.Style.Parents = m_StyleCache.Style;

      foreach (Rendering.SubSectionBrick ssBrick in renderSection.m_bricks)
      {
        ssBrick.SubSection.ApplyStyle(ssBrick);
      }

      // we're done with the original collection, allow it to be GCed.
      renderSection.m_region = null;
    }
    #endregion

    /// <summary>
    /// Calculates the <see cref="Section"/> size.
    /// </summary>
    public void CalculateSize()
    {
      // The OnFormat script is skipped, so the height reflects only field values and layout, not
      // script changes.
      ComputeLayoutHeight(false, false);
    }

    #region Public properties

    /// <summary>
    /// Copies the content of the <paramref name="source"/> object's members to this object.
    /// </summary>
    /// <param name="source">Source <see cref="Section"/>.</param>
    /// <param name="assignName">Specifies whether to assign <see cref="ReportObject.Name"/> property.</param>
    public override void AssignFrom(ReportObject source, bool assignName)
    {
      base.AssignFrom(source, assignName);
      Section sec = source as Section;
      if (sec != null)
      {
        m_forcePageBreak = sec.m_forcePageBreak;
        // The flags are copied as one value, so Visible, Repeat, PrintAtPageBottom and
        // UseColumnLayout all come from the source together.
        m_flags = sec.m_flags;
        m_onFormat = sec.m_onFormat;
        m_onPrint = sec.m_onPrint;
        m_splitBehavior = sec.m_splitBehavior;
        m_autoHeight = sec.m_autoHeight;
        m_subSections.CopyItemsFrom(sec.m_subSections);
      }
    }
    /// <summary>
    /// Gets a reference to the report containing the <see cref="Section"/>.
    /// </summary>
    public override FlexReport ParentReport
    {
      get { return m_flows; }
      [EditorBrowsable(EditorBrowsableState.Never)]
      set { m_flows = value; }
    }
    /// <summary>
    /// Gets or sets the name of this <see cref="Section"/>. 
    /// </summary>
    public override string Name
    {
      get { return base.Name; }
      set { base.Name = value; }
    }
    /// <summary>
    /// Gets the type of this <see cref="Section"/>.
    /// </summary>
    [Browsable(false)]
    public SectionTypeEnum Type
    {
      get { return m_type; }
      internal set { m_type = value; }
    }
    /// <summary>
    /// Gets an object of type <see cref="FieldCollection"/> which represents the fields in this section.
    /// </summary>
    [Browsable(false)]
    public FieldCollection Fields
    {
      get { return (FieldCollection)m_fieldsList; }
    }

    /// <summary>
    /// Gets a <see cref="SubSection"/> collection with sizing and visibility defined by this section.
    /// </summary>
    [Browsable(false)]
    public SubSectionCollection SubSections
    {
      get { return m_subSections; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this section will be rendered in the report.
    /// Possible values are:
    /// <c>True</c> indicating that the section will be rendered (default value) and
    /// <c>False</c> indicating that the section will not be rendered to the report at all this time.
    /// </summary>
    [DefaultValue(true)]
    [C1Category("Behavior")]
    [C1Description("Section.Visible", "Specifies whether the section will be rendered in the report.")]
    public bool Visible
    {
      get { return ChechFlag(FLAG_VISIBLE); }
      set
      {
        // The early return keeps unchanged assignments from raising a property change
        // notification; the other setters follow the same rule.
        if (Visible == value) return;
        SetFlag(FLAG_VISIBLE, value);
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets the height of this section in the unit defined by ReportInfo.UnitGrid property .
    /// This property can be set only for the sections containing a single 
    /// <see cref="SubSection"/> (it throws an exception for other types of sections).
    /// </summary>
    [Browsable(false)]
    public double Height
    {
      // The height is the sum of all sub-section heights in their design units, not the rendered
      // height.
      get
      {
        double stride = SubSections[0].Height;
        for (int i = 1; i < m_subSections.Count; i++)
        {
          stride = stride + SubSections[i].Height;
        }
        return stride;
      }
      set
      {
        // With several sub-sections there is no single place to put the value, so setting it
        // throws.
        if (SubSections.Count > 1)
        {
          throw new Exception(Strings.SectionHeightCanNotBeSet);
        }
        SubSections[0].Height = value;
      }
    }
    /// <summary>
    /// Gets or sets a value that determines how the height of the section changes depending on its content.
    /// The default value is <see cref="AutoSizeBehavior.CanGrow"/>.
    /// </summary>
    [DefaultValue(AutoSizeBehavior.CanGrow)]
    [C1Category("Layout")]
    [C1Description("Section.AutoHeight", "Determines how the height of the section changes depending on its content.")]
    public AutoSizeBehavior AutoHeight
    {
      get { return m_autoHeight; }
      set
      {
        if (m_autoHeight == value) return;
        m_autoHeight = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether the section can grow vertically to render all its content.
    /// Equivalent to (<see cref="AutoHeight"/> &amp; <see cref="AutoSizeBehavior.CanGrow"/>) != 0.
    /// </summary>
    [Obsolete("Use AutoHeight instead.")]
    [Browsable(false)]
    public bool CanGrow
    {
      get
      {
        // AutoSizeBehavior is treated as bit flags, so CanGrow and CanShrink can be set
        // independently.
        return (AutoHeight & AutoSizeBehavior.CanGrow) != 0;
      }
      set
      {
        // The change goes through AutoHeight, so it raises a change notification only when the
        // combined value actually changes.
        if (value)
          AutoHeight |= AutoSizeBehavior.CanGrow;
        else
          AutoHeight &= ~AutoSizeBehavior.CanGrow;
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether the section can shrink vertically to render all its content.
    /// Equivalent to (<see cref="AutoHeight"/> &amp; <see cref="AutoSizeBehavior.CanShrink"/>) != 0.
    /// </summary>
    [Obsolete("Use AutoHeight instead."), Browsable(false)]
    public bool CanShrink
    {
      get
      {
        return (AutoHeight & AutoSizeBehavior.CanShrink) != 0;
      }
      set
      {
        if (value)
          AutoHeight |= AutoSizeBehavior.CanShrink;
        else
          AutoHeight &= ~AutoSizeBehavior.CanShrink;
      }
    }
    /// <summary>
    /// Gets or sets a bool value indicating whether the section should be placed completely or it can be devided into pieces.
    /// </summary>
    [Browsable(false)]
    [Obsolete("Use SplitBehavior instead.")]
    public bool KeepTogether
    {
      get { return m_splitBehavior == SplitBehavior.KeepTogether; }
      set { SplitBehavior = value ? SplitBehavior.KeepTogether : SplitBehavior.SplitIfNeeded; }
    }
    /// <summary>
    /// Gets or sets a value indicating how to behave when a section is too high to fit 
    /// in the vertical space available on the current page.
    /// The default value is <see cref="SplitBehavior.KeepTogether"/>.
    /// </summary>
    [DefaultValue(SplitBehavior.KeepTogether)]
    [C1Category("Behavior")]
    [C1Description("Section.SplitBehavior", "Determines how the section behaves when it is too high to fit in the vertical space available on the current page.")]
    public SplitBehavior SplitBehavior
    {
      get { return m_splitBehavior; }
      set
      {
        if (m_splitBehavior == value) return;
        m_splitBehavior = value;
        OnPropertyChanged();
      }
    }


    /// <summary>
    /// Gets or sets a value indicating how to force page break before or after a section.
    /// Possible values are: 
    /// <c>None</c> (default value) indicating that the section should be rendered continously, 
    /// <c>Before</c> indicating that page break should be inserted before the section, 
    /// <c>After</c> indicating that page break should be inserted after the section.
    /// </summary>
    [DefaultValue(ForcePageBreakEnum.None)]
    [C1Category("Behavior")]
    [C1Description("Section.ForcePageBreak", "Determines whether page breaks should be inserted before and/or after the section.")]
    public ForcePageBreakEnum ForcePageBreak
    {
      get { return m_forcePageBreak; }
      set
      {
        if (m_forcePageBreak == value) return;
        m_forcePageBreak = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the section is repeated at the top or bottom of each page.
    /// This property is only meaningful for GroupHeader, GroupFooter and ReportFooter sections.
    /// </summary>
    [DefaultValue(false)]
    [C1Category("Layout")]
    [C1Description("Section.Repeat", "Determines whether the section is repeated at the top or bottom of each page (for GroupHeader, GroupFooter and ReportFooter sections only).")]
    public bool Repeat
    {
      get { return ChechFlag(FLAG_REPEAT_ON_NEW_PAGE); }
      set
      {
        if (Repeat == value) return;
        SetFlag(FLAG_REPEAT_ON_NEW_PAGE, value);
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether the section prints at the bottom of each page immediately 
    /// above the page footer. The value of this property is only meaningful for the master report. 
    /// </summary>
    [DefaultValue(false)]
    [C1Category("Layout")]
    [C1Description("Section.PrintAtPageBottom", "Determines whether the section prints at the bottom of each page immediately above the page footer (for master report only).")]
    public bool PrintAtPageBottom
    {
      get { return ChechFlag(FLAG_PRINT_AT_PAGE_BOTTOM); }
      set
      {
        if (PrintAtPageBottom == value) return;
        SetFlag(FLAG_PRINT_AT_PAGE_BOTTOM, value);
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the section uses column layout 
    /// defined by Layout.Columns and Layout.ColumnLayout properties (for group and detail sections only).
    /// The value of this property is only meaningful for the master report. 
    /// </summary>
    [DefaultValue(true)]
    [C1Category("Layout")]
    [C1Description("Section.UseColumnLayout", "Determines whether the section uses column layout defined by Layout.Columns and Layout.ColumnLayout properties (for group and detail sections of master report only).")]
    public bool UseColumnLayout
    {
      get { return ChechFlag(UseColumnLayoutFlag); }
      set
      {
        if (UseColumnLayout == value) return;
        SetFlag(UseColumnLayoutFlag, value);
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets an expression for VBScript code executed right before this section is formatted.
    /// </summary>
    [DefaultValue(null)]
    [C1Category("Script")]
    [C1Description("Section.OnFormat", "The VBScript code executed before the section is formatted.")]
    public string OnFormat
    {
      get { return m_onFormat; }
      set
      {
        if (m_onFormat == value) return;
        m_onFormat = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets or sets an expression for VBScript code executed right before this section is printed after it is formatted.
    /// </summary>
    [DefaultValue(null)]
    [C1Category("Script")]
    [C1Description("Section.OnPrint", "The VBScript code executed before the section is printed (after it is formatted).")]
    public string OnPrint
    {
      get { return m_onPrint; }
      set
      {
        if (m_onPrint == value) return;
        m_onPrint = value;
        OnPropertyChanged();
      }
    }
    /// <summary>
    /// Gets value that indicates if the <see cref="Section"/> object has been calculated 
    /// and size related properties are valid.
    /// </summary>
    [Browsable(false)]
    public bool Calculated
    {
      get { return m_renderHeight != null; }
    }

    /// <summary>
    /// Gets value that indicates the calculated height of the <see cref="Section"/> object and 
    /// all content inside it.
    /// </summary>
    [Browsable(false)]
    public double RenderHeight
    {
      get
      {
        // -1 means no usable value: there is no master report, it is neither calculating nor
        // rendering, or no height has been computed yet.
        FlexReport r = ParentReport?.MasterReport;
        if (r == null || (r.BusyState != Document.C1DocumentSourceBusyState.Calculating &&
          r.BusyState != Document.C1DocumentSourceBusyState.Rendering))
          return -1;
        if (m_renderHeight == null) return -1;
        return m_renderHeight.Value;
      }
    }
    #endregion

    #region Nested classes
    /// <summary>
    /// Each property saved for a section must be registered here with both a writer and a reader;
    /// properties left out are not saved or loaded.
    /// </summary>
    class SectionPropsTable : VisualReportObject.PropsTable<Section>
    {
      const string PROPERTY_SUB_SECTIONS = "SubSections";
      const string PROPERTY_TYPE = "Type";
      const string PROPERTY_FORCEPAGEBREAK = "ForcePageBreak";
      /// <summary>
      /// The stored key is "gKeepTogether" and no write or read is registered for it; split
      /// settings are saved through SplitBehavior.
      /// </summary>
      const string PROPERTY_KEEPTOGETHER = "gKeepTogether";
      const string PROPERTY_VISIBLE = "Visible";
      const string PROPERTY_REPEAT = "Repeat";
      const string PROPERTY_PRINTATPAGEBOTTOM = "PrintAtPageBottom";
      const string PROPERTY_AUTOHEIGHT = "AutoHeight";
      const string PROPERTY_ONFORMAT = "OnFormat";
      const string PROPERTY_ONPRINT = "OnPrint";
      const string PROPERTY_SPLIT_BEHAVIOR = "SplitBehavior";
      const string PROPERTY_COLUMN_LAYOUT_ENABLED = "UseColumnLayout";

      public SectionPropsTable()
      {
        // Sub-sections are registered first, so their collection is written before the section's
        // other properties.
        RegisterProp(PROPERTY_SUB_SECTIONS,
          (w, o) => w.WriteCollection(PROPERTY_SUB_SECTIONS, o.m_subSections, false, false, false, true),
          (r, o) => r.ReadCollection(o.m_subSections, null));
        RegisterProp(PROPERTY_TYPE,
          (w, o) => w.WriteEnum(PROPERTY_TYPE, o.m_type, SectionTypeEnum.Undefined),
          (r, o) => o.m_type = r.ReadEnum<SectionTypeEnum>());
        RegisterProp(PROPERTY_FORCEPAGEBREAK,
          (w, o) => w.WriteEnum(PROPERTY_FORCEPAGEBREAK, o.m_forcePageBreak, ForcePageBreakEnum.None),
          (r, o) => o.m_forcePageBreak = r.ReadEnum<ForcePageBreakEnum>());
        RegisterProp(PROPERTY_SPLIT_BEHAVIOR,
          (w, o) => w.WriteEnum(PROPERTY_SPLIT_BEHAVIOR, o.m_splitBehavior, SplitBehavior.KeepTogether),
          (r, o) => o.m_splitBehavior = r.ReadEnum<SplitBehavior>());
        // The second argument to WriteBool is the default; flags equal to their default are
        // presumably omitted, and on read that leaves the bit as set by the field initializer.
        RegisterProp(PROPERTY_VISIBLE,
          (w, o) => w.WriteBool(PROPERTY_VISIBLE, o.Visible, true),
          (r, o) => r.ReadFlag(ref o.m_flags, FLAG_VISIBLE));
        RegisterProp(PROPERTY_REPEAT,
          (w, o) => w.WriteBool(PROPERTY_REPEAT, o.Repeat, false),
          (r, o) => r.ReadFlag(ref o.m_flags, FLAG_REPEAT_ON_NEW_PAGE));
        RegisterProp(PROPERTY_PRINTATPAGEBOTTOM,
          (w, o) => w.WriteBool(PROPERTY_PRINTATPAGEBOTTOM, o.PrintAtPageBottom, false),
          (r, o) => r.ReadFlag(ref o.m_flags, FLAG_PRINT_AT_PAGE_BOTTOM));
        RegisterProp(PROPERTY_COLUMN_LAYOUT_ENABLED,
          (w, o) => w.WriteBool(PROPERTY_COLUMN_LAYOUT_ENABLED, o.UseColumnLayout, true),
          (r, o) => r.ReadFlag(ref o.m_flags, UseColumnLayoutFlag));
        RegisterProp(PROPERTY_AUTOHEIGHT,
          (w, o) => w.WriteEnum<AutoSizeBehavior>(PROPERTY_AUTOHEIGHT,
            o.m_autoHeight, AutoSizeBehavior.CanGrow),
          (r, o) => o.m_autoHeight = r.ReadEnum<AutoSizeBehavior>());
        RegisterProp(PROPERTY_ONFORMAT,
          (w, o) => w.WriteIfNotNullOrEmpty(PROPERTY_ONFORMAT, o.m_onFormat),
          (r, o) => o.m_onFormat = r.ReadString());
        RegisterProp(PROPERTY_ONPRINT,
          (w, o) => w.WriteIfNotNullOrEmpty(PROPERTY_ONPRINT, o.m_onPrint),
          (r, o) => o.m_onPrint = r.ReadString());
      }
    }
    #endregion
  }
}
