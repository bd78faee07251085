using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
#if WPF
using System.Windows.Forms;
#else
using C1.Util;
#endif
using C1.Document;
using C1.Interop;
using C1.Document.Serialization;
using C1.Report.Rendering;
using System.Threading;
using C1.Report.ScriptEngine;
using C1.Report.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace C1.Report {
  public partial class FlexReport : C1DocumentSource, IC1Serializable, IReportDefinition {
#if FLEXREPORT_SECOND_PROPSCACHE // a second copy of PropsCache; the one in FlexReport.ImportAndPropsCache.cs is built
    internal partial class PropsCache<T0> : C1PropsTable<T0> where T0 : FlexReport {
      public PropsCache() {
        base.RegisterProp("Name", ((C1WriterBase w, T0 rep) => {
          w.WriteIfNotNullOrEmpty("Name", ((FlexReport) rep).reportNameValue);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).reportNameValue = r.ReadString();
        }));

        base.RegisterProp("DataSourceName", ((C1WriterBase w, T0 rep) => {
          w.WriteString("DataSourceName", ((FlexReport) rep).dataSourceName);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).dataSourceName = r.ReadString();
        }));

        base.RegisterProp("MaxPages", ((C1WriterBase w, T0 rep) => {
          w.WriteInt("MaxPages", ((FlexReport) rep).maxPagesValue, 0);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).maxPagesValue = r.ReadInt();
        }));

        base.RegisterProp("IgnoreScriptErrors", ((C1WriterBase w, T0 rep) => {
          w.WriteBool("IgnoreScriptErrors", ((FlexReport) rep).ignoreScriptErrorsValue, true);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).ignoreScriptErrorsValue = r.ReadBool();
        }));

        base.RegisterProp("ExposeScriptObjects", ((C1WriterBase w, T0 rep) => {
          w.WriteBool("ExposeScriptObjects", ((FlexReport) rep).exposeScriptObjectsValue, false);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).exposeScriptObjectsValue = r.ReadBool();
        }));

        base.RegisterProp("OnClose", ((C1WriterBase w, T0 rep) => {
          w.WriteIfNotNullOrEmpty("OnClose", ((FlexReport) rep).onCloseValue);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).onCloseValue = r.ReadString();
        }));

        base.RegisterProp("OnError", ((C1WriterBase w, T0 rep) => {
          w.WriteIfNotNullOrEmpty("OnError", ((FlexReport) rep).onErrorValue);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).onErrorValue = r.ReadString();
        }));

        base.RegisterProp("OnNoData", ((C1WriterBase w, T0 rep) => {
          w.WriteIfNotNullOrEmpty("OnNoData", ((FlexReport) rep).onNoDataValue);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).onNoDataValue = r.ReadString();
        }));

        base.RegisterProp("OnOpen", ((C1WriterBase w, T0 rep) => {
          w.WriteIfNotNullOrEmpty("OnOpen", ((FlexReport) rep).onOpenValue);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).onOpenValue = r.ReadString();
        }));

        base.RegisterProp("OnPage", ((C1WriterBase w, T0 rep) => {
          w.WriteIfNotNullOrEmpty("OnPage", ((FlexReport) rep).onPageValue);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).onPageValue = r.ReadString();
        }));

        base.RegisterProp("GlobalScripts", ((C1WriterBase w, T0 rep) => {
          w.WriteIfNotNullOrEmpty("GlobalScripts", ((FlexReport) rep).globalScriptsValue);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).globalScriptsValue = r.ReadString();
        }));

        base.RegisterProp("Tag", ((C1WriterBase w, T0 rep) => {
          if (((FlexReport) rep).tagValue != null) {
            w.WriteObject("Tag", ((FlexReport) rep).tagValue, false, true, false);
          }
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).tagValue = r.ReadObject();
        }));

        base.RegisterProp("LabelOffset", ((C1WriterBase w, T0 rep) => {
          w.WriteInt("LabelOffset", ((FlexReport) rep).labelOffsetValue, 0);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).labelOffsetValue = r.ReadInt();
        }));

        base.RegisterProp("GrowShrinkMode", ((C1WriterBase w, T0 rep) => {
          w.WriteEnum<GrowShrinkModeEnum>("GrowShrinkMode", ((FlexReport) rep).growShrinkMode, GrowShrinkModeEnum.C1Report);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).growShrinkMode = r.ReadEnum<GrowShrinkModeEnum>();
        }));

        base.RegisterProp("RecordsPerPage", ((C1WriterBase w, T0 rep) => {
          w.WriteInt("RecordsPerPage", ((FlexReport) rep).recordsPerPageValue, 0);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).recordsPerPageValue = r.ReadInt();
        }));

        base.RegisterProp("ReportInfo", ((C1WriterBase w, T0 rep) => {
          if (((FlexReport) rep).reportInfo.ShouldSerialize()) {
            w.WriteObject("ReportInfo", ((FlexReport) rep).reportInfo);
          }
        }), ((C1ReaderBase r, T0 rep) => {
          r.ReadObject(((FlexReport) rep).reportInfo);
        }));

        base.RegisterProp("BehaviorOptions", ((C1WriterBase w, T0 rep) => {
          if (((FlexReport) rep).behaviorSettings.ShouldSerialize()) {
            w.WriteObject("BehaviorOptions", ((FlexReport) rep).behaviorSettings);
          }
        }), ((C1ReaderBase r, T0 rep) => {
          r.ReadObject(((FlexReport) rep).behaviorSettings);
        }));

        base.RegisterProp("Layout", ((C1WriterBase w, T0 rep) => {
          w.WriteObject("Layout", ((FlexReport) rep).layout);
        }), ((C1ReaderBase r, T0 rep) => {
          r.ReadObject(((FlexReport) rep).layout);
        }));

        base.RegisterProp("Font", ((C1WriterBase w, T0 rep) => {
        }), ((C1ReaderBase r, T0 rep) => {
          r.ReadObject(((FlexReport) rep).Font);
        }));

        base.RegisterProp("Fonts", ((C1WriterBase w, T0 rep) => {
          if (((FlexReport) rep).fontsCollection.ShouldSerialize()) {
            w.WriteCollection("Fonts", ((FlexReport) rep).fontsCollection);
          }
        }), ((C1ReaderBase r, T0 rep) => {
          r.ReadCollection(((FlexReport) rep).fontsCollection);
        }));

        base.RegisterProp("DataSources", ((C1WriterBase w, T0 rep) => {
          if (((FlexReport) rep).dataSources.Count > 0) {
            w.WriteCollection("DataSources", ((FlexReport) rep).dataSources);
          }
        }), ((C1ReaderBase r, T0 rep) => {
          r.ReadCollection(((FlexReport) rep).dataSources);
        }));

        base.RegisterProp("ReportParameters", ((C1WriterBase w, T0 rep) => {
          if (((FlexReport) rep).Parameters.Count > 0) {
            w.WriteCollection("ReportParameters", ((FlexReport) rep).Parameters);
          }
        }), ((C1ReaderBase r, T0 rep) => {
          r.ReadCollection(((FlexReport) rep).Parameters);
        }));

        base.RegisterProp("Groups", ((C1WriterBase w, T0 rep) => {
          if (((FlexReport) rep).groups.Count > 0) {
            w.WriteCollection("Groups", ((FlexReport) rep).groups);
          }
        }), ((C1ReaderBase r, T0 rep) => {
          r.ReadCollection(((FlexReport) rep).groups);
        }));

        base.RegisterProp("Sections", ((C1WriterBase w, T0 rep) => {
          if (((FlexReport) rep).sections.Count > 0) {
            w.WriteCollection("Sections", ((FlexReport) rep).sections);
          }
        }), ((C1ReaderBase r, T0 rep) => {
          r.ReadCollection(((FlexReport) rep).sections);
        }));

        base.RegisterProp("Fields", ((C1WriterBase w, T0 rep) => {
          if (((FlexReport) rep).fields.Count > 0) {
            w.WriteCollection("Fields", ((FlexReport) rep).fields, false, C1TypeNameEncodingMode.None, false, C1TypeNameEncodingMode.All, true);
          }
        }), ((C1ReaderBase r, T0 rep) => {
          r.ReadCollection(((FlexReport) rep).fields, null, new ReadUnknownObjectDelegate(((FlexReport) rep).CreateUnsupportedField));
        }));

        base.RegisterProp("Culture", ((C1WriterBase w, T0 rep) => {
          w.WriteCultureInfo("Culture", ((FlexReport) rep).cultureInfoValue, null);
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).cultureInfoValue = r.ReadCultureInfo();
        }));

        base.RegisterProp("Watermark", ((C1WriterBase w, T0 rep) => {
          if (((FlexReport) rep).backgroundWatermark.ShouldSerialize()) {
            w.WriteObject("Watermark", ((FlexReport) rep).backgroundWatermark);
          }
        }), ((C1ReaderBase r, T0 rep) => {
          r.ReadObject(((FlexReport) rep).backgroundWatermark);
        }));

        base.RegisterProp("Overlay", ((C1WriterBase w, T0 rep) => {
          if (((FlexReport) rep).overlayValue.ShouldSerialize()) {
            w.WriteObject("Overlay", ((FlexReport) rep).overlayValue);
          }
        }), ((C1ReaderBase r, T0 rep) => {
          r.ReadObject(((FlexReport) rep).overlayValue);
        }));

        base.RegisterProp("RightToLeft", ((C1WriterBase w, T0 rep) => {
          if (((FlexReport) rep).ShouldSerializeRightToLeft()) {
            w.WriteNullableBool("RightToLeft", ((FlexReport) rep).rightToLeftOverride);
          }
        }), ((C1ReaderBase r, T0 rep) => {
          ((FlexReport) rep).rightToLeftOverride = r.ReadNullableBool();
        }));
      }
    }
#endif

    private class FieldOrderComparer : IComparer<FieldBase> {
      public static readonly FieldOrderComparer Instance = new FieldOrderComparer();

      public int Compare(FieldBase a, FieldBase b) {
        if (((object) a) == ((object) b)) {
          return 0;
        }
        int num = ((int) a._section) - ((int) b._section);
        if (num != 0) {
          return num;
        }
        num = a._subSectionIndex - b._subSectionIndex;
        if (num != 0) {
          return num;
        }
        if (a.Top >= b.Top && a.Top <= b.Top + b.Height || b.Top >= a.Top && b.Top <= a.Top + a.Height) {
          num = a.ZOrder - b.ZOrder;
          if (num != 0) {
            return num;
          }
        }
        num = (int) (a.Top * 100.0 - b.Top * 100.0);
        if (num != 0) {
          return num;
        }
        num = ((int) a.Anchor) - ((int) b.Anchor);
        if (num != 0) {
          return num;
        }
        if (!a.BackColor.AreColorsEqual(b.BackColor) && a.Bounds.IntersectsWith(b.Bounds)) {
          if (a.BackColor.IsTransparent()) {
            return 1;
          }
          if (b.BackColor.IsTransparent()) {
            return -1;
          }
        }
        return (int) (a.Left * 100.0 - b.Left * 100.0);
      }
    }

    private class MaxPagesExceededException : C1DocumentSourceException {
      public MaxPagesExceededException() : base(null) {
      }
    }

    private class RecordProgress {
      public int SectionIndex;
      public int SubSectionIndex;
      public DataHandler Handler;
    }

    private class BrickRenderContext {
      public class OpenBlock {
        public OpenBlock Parent;
        public int StartPosition;
        public int EndPosition;
      }

      public class PendingKeep {
        public SectionTypeEnum SectionType = SectionTypeEnum.Undefined;
        public RenderedBrick Brick;
        public int Position;
      }

      public int Position;
      public readonly List<PendingKeep> PendingKeeps = new List<PendingKeep>();
      public BrickCollection<RenderedBrick> Bricks;
      public OpenBlock CurrentBlock;
      public DataHandler Handler;

      public OpenBlock PushBlock() {
        OpenBlock result = new OpenBlock {
          Parent = CurrentBlock,
          StartPosition = Position
        };
        CurrentBlock = result;
        return result;
      }

      public OpenBlock PopBlock() {
        OpenBlock result = CurrentBlock;
        CurrentBlock = CurrentBlock.Parent;
        return result;
      }
    }

    private class DeferredSectionQueue {
      public class DeferredSection {
        public Section Target;
        public double Height;
        public bool Visible;
        public bool PrintAtBottom;
        public bool AnySubPrintAtBottom;
        public bool SubPrintAtBottom;
        public DataScope Scope;
        public DataHandler Handler;
        public int Bookmark;
        public GroupAreaNode GroupArea;
        public int ColumnIndex;
        public List<Tuple<FieldBase, object>> RebindFields;

        public DeferredSection(FlexReport report, DataHandler handler, Section section, List<Tuple<FieldBase, object>> rebindFields) {
          Scope = report.scriptContext.DataScope;
          Handler = handler;
          Bookmark = Handler.GetBookmark();
          GroupArea = report.currentGroupArea;
          ColumnIndex = report.columnSpecs.ActiveIndex;
          RebindFields = rebindFields;
          Target = section;
          Visible = Target.Visible;
          if (Visible) {
            Height = Target.RenderHeight;
            PrintAtBottom = Target.PrintAtPageBottom;
            for (int i = 0; i < section.SubSections.Count; i++) {
              if (section.SubSections[i].Visible) {
                SubPrintAtBottom = section.SubSections[i].PrintAtPageBottom;
                AnySubPrintAtBottom |= SubPrintAtBottom;
              }
            }        
          }
          else {
            Height = 0.0;
          }
        }
      }

      public int FirstIndex;
      public int LastIndex;
      public int RenderedCount;
      public int TotalCount;
      public SectionTypeEnum SectionType = SectionTypeEnum.Undefined;
      public DataHandler Handler;
      private List<DeferredSection> entries = new List<DeferredSection>();

      public List<DeferredSection> Entries {
        get {
          return entries;
        }
      }
    }

    private class ExecutionProgress : IExecutionContext {
      private IExecutionContext inner;
      public double Start;
      public double End;

      public ExecutionProgress(IExecutionContext context) {
        inner = context;
      }

      System.Threading.CancellationToken IExecutionContext.CancellationToken {
        get {
          return inner.CancellationToken;
        }
      }

      bool IExecutionContext.OnLongOperation(double progress, bool allowCancellation) {
        return inner.OnLongOperation(Start + (End - Start) * progress, false);
      }
    }

    private class RenderedPageSet {
      public C1Document Document;
      public List<C1Page> Pages;
      public bool IsNew;

      public RenderedPageSet(C1Document doc) {
        Document = doc;
        Document.MeasurementUnits = UnitTypeEnum.Inch;
        Document.CompatibilityOptions.BordersMode = BordersModeEnum.Ignore;
        Pages = new List<C1Page>();
        IsNew = true;
      }

      public void Reset() {
        Document.Clear();
        Document.MeasurementUnits = UnitTypeEnum.Inch;
        Document.CompatibilityOptions.BordersMode = BordersModeEnum.Ignore;
        Pages.Clear();
        IsNew = true;
      }
    }

    private class DefaultPropsTable : C1DocumentSourceFeatures {
      public override bool SupportsPaginated {
        get {
          return true;
        }
      }

      public override bool SupportsNonPaginated {
        get {
          return true;
        }
      }

      public override bool SupportsTextSearchInPaginatedMode {
        get {
          return true;
        }
      }

      public override bool SupportsTextSelectionInPaginatedMode {
        get {
          return true;
        }
      }
    }

    private enum ColumnSizing {
      Normal,
      Collapsed,
      Expanded
    }

    internal class PageLayout {
      public int Index;
      public double PageHeight;
      public double MarginTop;
      public double MarginBottom;
      public int ColumnCount;
      public double ColumnWidth;
      public double Top;
      public double Bottom;
      public double MaxBottom;
      public bool Closed;
      public List<PageDescriptor> Columns = new List<PageDescriptor>();
      public bool Modified;
      public bool IsLast;
      public bool PrintDataRowAtBottom;
      public int Y;

      public void Init(Layout layout) {
        PageHeight = layout.PageSize.Height;
        MarginTop = layout.MarginTop;
        MarginBottom = layout.MarginBottom;
        ColumnCount = layout.Columns;
        ColumnWidth = layout.Width;
        Top = MarginTop;
        MaxBottom = PageHeight - MarginBottom;
        Bottom = MaxBottom;
      }

      public void InitUnpaged(Layout layout) {
        PageHeight = 0;
        MarginTop = 0;
        MarginBottom = 0;
        ColumnCount = layout.Columns;
        ColumnWidth = layout.Width;
        Top = MarginTop;
        MaxBottom = PageHeight - MarginBottom;
        Bottom = MaxBottom;
      }
    }

    internal class PageDescriptor {
      public int Index;
      public int Column;
      public int Row;
      public double PageWidth;
      public double MarginLeft;
      public double MarginRight;
      public int PageNo;
      public int PageCount;
      public int X;
      public List<RenderedBrick> Bricks = new List<RenderedBrick>();

      public void Init(Layout layout) {
        PageWidth = layout.PageSize.Width;
        MarginLeft = layout.MarginLeft;
        MarginRight = layout.MarginRight;
      }

      public void InitUnpaged(Layout layout) {
        PageWidth = layout.PageSize.Width - layout.MarginLeft;
        MarginLeft = 0;
        MarginRight = 0;
      }
    }
   
    private class ColumnSpec : IReportDefinition {
      public Group Group;
      public DataScope DataScope;
      public ColumnSizing Sizing;
      public double Width;
      public bool Visible;
      public bool Completed;

      Section IReportDefinition.FooterSection {
        get {
          return Group.SectionFooter;
        }
      }

      DataScope IReportDefinition.HostDataScope {
        get {
          return DataScope;
        }
      }
    }

    private class ColumnSpecList : List<ColumnSpec> {
      public int ActiveIndex;
    }

    private class VersionChecker {
      private int major;
      private int minor;
      private int build;
      private int revision;
      private int patch;

      public static int ParseInt(string x, int def) {
        int result;
        if (Int32.TryParse(x, out result)) {
          return result;
        }
        return def;
      }

      public static VersionChecker Parse(string x) {
        string[] parts = x.Split(new char[] { '.' });
        if (parts.Length != 4 || parts[2].Length < 5) {
          return null;
        }
        return new VersionChecker {
          major = ParseInt(parts[0], 0),
          minor = ParseInt(parts[1], 0),
          build = ParseInt(parts[2].Substring(0, 4), 0),
          revision = ParseInt(parts[2].Substring(4), 0),
          patch = ParseInt(parts[3], 0)
        };
      }

      public static int Compare2(VersionChecker a, VersionChecker b) {
        int result = a.major - b.major;
        if (result != 0) {
          return result;
        }
        result = a.minor - b.minor;
        if (result != 0) {
          return result;
        }
        result = a.build - b.build;
        if (result != 0) {
          return result;
        }
        result = a.revision - b.revision;
        if (result != 0) {
          return result;
        }
        result = a.patch - b.patch;
        return result;
      }

      public override string ToString() {
        return String.Format("{0}.{1}.{2}{3}.{4}", major, minor, build, revision, patch);
      }
												
      public int Major {
        get {
          return major;
        }
      }

      public int Minor {
        get {
          return minor;
        }
      }

      public int Build {
        get {
          return build;
        }
      }

      public int Revision {
        get {
          return revision;
        }
      }

      public int Patch {
        get {
          return patch;
        }
      }
    }
  }
}

internal class FieldCollection2 : C1.Report.FieldCollection {
  private C1.Report.FlexReport _report;
  private List<C1.Report.FieldBase> _fields = new List<C1.Report.FieldBase>();

  internal FieldCollection2(C1.Report.FlexReport report) {
    _report = report;
  }

  internal override void AddSerialized(object item) {
    C1.Report.FieldBase info = (C1.Report.FieldBase) item;
    info.ParentReport = _report;
    _fields.Add(info);
    info.NotifySerializeAdded();
  }

  internal override void AddItem(C1.Report.FieldBase item) {
    item.ParentReport = Report;
    _fields.Add(item);
  }

  internal override void RemoveItemAt(int index) {
    _fields[index].ParentReport = null;
    _fields.RemoveAt(index);
  }

  internal override void ClearItems() {
    foreach (C1.Report.FieldBase info in _fields) {
      info.ParentReport = null;
    }
    _fields.Clear();
  }

  internal List<C1.Report.FieldBase> Items {
    get {
      return _fields;
    }
  }

  public override C1.Report.FieldBase this[int index] {
    get {
      return _fields[index];
    }
  }

  public override int Count {
    get {
      return _fields.Count;
    }
  }

  public override C1.Report.FlexReport Report {
    get {
      return _report;
    }
  }
}
