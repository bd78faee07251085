/*
 * Holds the report definition and turns its sections into rendered pages. Static members set up
 * shared tables, caches and constants, and the static constructor clears leftover temporary font
 * files. During rendering, each section creates a render brick that PlaceSection positions on the
 * current page layout, and ApplyBrickOffsets then aligns the pieces of any brick that was split.
 * AddPages turns each finished layout chunk into pages under renderLock. The footer and header
 * methods switch scriptContext to the data scope of the section being rendered and switch it back
 * afterwards, so nested rendering sees the right values.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using C1.Report.Rendering;
using C1.Report.ScriptEngine;
using C1.Report.Serialization;
using C1.Document.Util;
using C1.Document.Serialization;
using C1.Document;
using System.Linq;
using System.Collections.Generic;

namespace C1.Report
{
	/// <summary>
	/// Represents a control that creates banded reports and provides previewing, printing and exporting functionalities.
	/// </summary>
	[ToolboxItem(false)]
	[C1Description("C1FlexReport", "Represents a control that creates banded reports and provides previewing, printing and exporting functionalities.")]
	[DefaultProperty(nameof(ReportName))]
	[LicenseProvider(typeof(SpreadLicenseProvider))]
	public partial class FlexReport : C1DocumentSource, IC1Serializable, IReportDefinition
	{
		#region ** static

		#region ** properties const

		/// <summary>
		/// C1Report units.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const UnitTypeEnum MeasurementUnits = UnitTypeEnum.Twip;

		#endregion ** properties const

		#region ** fields

		/// <summary>
		/// Feeds DefaultFormatVersion below, together with a four-part version string.
		/// </summary>
		private const string FormatVersionValue = "1.0";

		/// <summary>
		/// These script-name strings are const, so their values are compiled into any calling
		/// assembly, and changing one also needs those callers rebuilt.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const string c_ScriptNameReportOnError = "Report.OnError";
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const string c_ScriptNameReportOnNoData = "Report.OnNoData";
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const string c_ScriptNameReportOnOpen = "Report.OnOpen";
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const string c_ScriptNameReportOnPage = "Report.OnPage";
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const string c_ScriptNameGlobalScripts = "Report.GlobalScripts";
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const string c_ScriptNameOnClose = "Report.OnClose";
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const string c_ScriptNameUserScript = "User script";

		/// <summary>
		/// Static, so one table is shared by every FlexReport instance in the process.
		/// </summary>
		private static DefaultPropsTable sharedPropsTable = new DefaultPropsTable();

		/// <summary>
		/// These private constants are compile-time values shared by every instance, so none of
		/// them can vary per report.
		/// </summary>
		private const bool UseLegacyLayout = false;
		private const string BinaryMarker = "@FLXR@";

		/// <summary>
		/// A public const, so other assemblies compile this value in rather than reading it at run
		/// time.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)] public const bool UseGdiCompatibleTextLayout = false;

		private const int defaultPageBreakCount = 0;
		private const GrowShrinkModeEnum DefaultGrowShrinkMode = GrowShrinkModeEnum.C1Report;
		private const bool AllowFontFallback = true;
		private const bool SuppressEmptyPages = false;
		private const bool ShowRenderProgress = true;
		private const int pageOffsetCount = 0;
		private const int columnCount = 0;

		private const string MainScriptName = "Main";

		/// <summary>
		/// Lists five section kinds in a fixed order. Code that indexes this array relies on that
		/// order.
		/// </summary>
		private static string[] SectionNames = { "Detail", "Header", "Footer", "PageHeader", "PageFooter" };
		/// <summary>
		/// Built once when the type initializes, from FormatVersionValue and the given version
		/// string.
		/// </summary>
		private static C1FormatVersion DefaultFormatVersion = new C1FormatVersion(FormatVersionValue, "1.0.0.0");
		private static XmlNodeWrapperBase xmlWrapperFactory;
		/// <summary>
		/// GetPropsTable returns this shared cache for every instance unless a subclass overrides
		/// that method.
		/// </summary>
		private static PropsCache<FlexReport> propsCache = new PropsCache<FlexReport>();
		private static bool isInitialized = false;
		private static string cachedLicenseKey;

		private static bool? cachedRightToLeft;
		/// <summary>
		/// Static, so entries added here are seen by all reports in the process.
		/// </summary>
		private static Dictionary<string, string> customFieldsMap = new Dictionary<string, string>();
		/// <summary>
		/// Eight lowercase names, held in a read-only list so the reference can't be replaced; the
		/// list contents can still be changed.
		/// </summary>
		private static readonly List<string> legacyCustomFieldNames = new List<string>()
		{
			"c1.win.c1report.customfields",
			"c1.win.c1report.customfields.2",
			"c1.c1report.customfields.2",
			"c1.c1report.customfields.4",
			"c1.c1report.customfields.4.5",
			"c1.c1report.customfields.5",
			"c1.c1report.customfields.6",
			"c1.wpf.c1report.customfields.4"
		};
		/// <summary>
		/// Parsed once during type initialization. A parse failure here would fail the type
		/// initializer and make the whole type unusable.
		/// </summary>
		private static VersionChecker versionChecker = VersionChecker.Parse("2.6.20091.52011");
		/// <summary>
		/// One shared helper instance. It is protected internal, so subclasses and the same
		/// assembly can reach it.
		/// </summary>
		protected internal static C1.Report.Legacy.Utils LegacyUtils = new Legacy.Utils();

		/// <summary>
		/// Static constructor.
		/// </summary>
		static FlexReport()
		{
			// The static constructor runs once, before first use of the type, so stale font files
			// for the initializing thread are removed before any report renders.
			ClearTempFontFiles();
		}

		#endregion ** fields

		#endregion ** static

		#region ** fields

		/// <summary>
		/// Each instance gets its own serializer.
		/// </summary>
		protected C1ReportSerializer m_serializer = new C1ReportSerializer();

		/// <summary>
		/// Both flags start as true, while exposeScriptObjectsValue starts false by default.
		/// </summary>
		private bool doEventsValue = true;
		private bool ignoreScriptErrorsValue = true;
		private bool exposeScriptObjectsValue;
		private FieldCollection2 fields;

		private SectionCollection sections;
		private GroupCollection groups;
		private DataSourceCollection dataSources;
		private FontDataCollection fontsCollection;

		private Layout layout;
		private BehaviorOptions behaviorSettings;
		private ReportInfo reportInfo;

		private string reportNameValue;

		/// <summary>
		/// Internal, so other classes in the assembly read and set these directly without going
		/// through properties.
		/// </summary>
		internal int maxPagesValue;
		internal string onOpenValue;
		internal string onCloseValue;
		internal string onNoDataValue;
		internal string onPageValue;
		internal string onErrorValue;
		internal string globalScriptsValue;

		/// <summary>
		/// Starts as true, so pagination happens unless it is turned off.
		/// </summary>
		private bool autoPaginate = true;
		private object tagValue;
		private int labelOffsetValue;
		private GrowShrinkModeEnum growShrinkMode;
		private int recordsPerPageValue;
		private NetworkCredential networkCredentialValue;
		private string dataSourceName;
		private CultureInfo cultureInfoValue;
		private Watermark backgroundWatermark;
		private Watermark overlayValue;
		/// <summary>
		/// Null means no explicit setting. ShouldSerializeRightToLeft persists the value only when
		/// one has been set.
		/// </summary>
		private bool? rightToLeftOverride;
		private int zoomLevel;
		private ScriptEngine.ScriptEngine scriptEngine;
		private ReportScriptContext scriptContext;

		private string fileNameValue;
		private string passwordValue;

		// IMeasurable implementation
		protected C1.Document.Util.IC1TextMeasurementContext m_measureContext;

		/// <summary>
		/// The fields from here down are mutable per-render state. They are shared across the
		/// rendering methods below and hold valid values only while a render is running.
		/// </summary>
		private bool isFirstPass;
		private bool hasPagesLoaded;
		private DataHandler dataHandler;
		private GroupNodeList groupNodeList;
		private DataSource activeDataSource;
		private DataScope reportDataScope;
		private GroupAreaNode currentGroupArea;
		private IBrickSink brickSink;
		/// <summary>
		/// AddPages locks on this object while it appends to renderingPageSet, so pages aren't
		/// added from two threads at once.
		/// </summary>
		private object renderLock;
		private RenderedPageSet paginatedPageSet;
		private RenderedPageSet unpaginatedPageSet;
		private RenderedPageSet loadedPageSet;
		/// <summary>
		/// AddPages writes to this set. The other three sets are separate references that may point
		/// to different page collections.
		/// </summary>
		private RenderedPageSet renderingPageSet;
		private PageLayout currentPageLayout;
		private PageDescriptor currentDescriptor;
		private int currentColumnIndex;
		private int currentGroupIndex;
		private PageColumnMode columnMode;
		private double bottomPosition;
		/// <summary>
		/// currentY is the running vertical position in the current column. RenderBottomSections
		/// and RenderRepeatingHeaders move it down as sections are placed.
		/// </summary>
		private double currentY;
		/// <summary>
		/// Grows through Math.Max in RenderBottomSections, so it never shrinks during a page.
		/// </summary>
		private double maxBottom;
		private double currentX;
		private bool BreakMode;
		private BreakType breakType;
		private bool hasKeepTogether;
		private bool isLastPage;
		private ColumnSpecList columnSpecs;
		private Breaks breaksList;
		/// <summary>
		/// Horizontal break candidates for the section being split. RenderBodySection clears and
		/// rebuilds this list after each split.
		/// </summary>
		private Breaks pendingBreaks;
		private DataScope pageDataScope;
		/// <summary>
		/// RenderPageFooters passes this value to dataHandler.SetBookmark so that page footers are
		/// evaluated at the saved data position.
		/// </summary>
		private int bookmarkIndex;
		private List<DeferredAction> postRenderSteps;
		private RenderFormatter formatter;
		private C1.Interop.Size pageSizeValue;
		private int pageNumberValue;
		/// <summary>
		/// Created lazily by EnsureDefaultStyles. groupFooterStyle and detailStyle are children of
		/// this style and inherit from it.
		/// </summary>
		private C1.Document.Style defaultStyle;
		private C1.Document.Style groupFooterStyle;
		private C1.Document.Style detailStyle;

		private string customFieldsNamespace = "C1.FlexReport.CustomFields";
		private string superLabelFieldName = "C1.Win.FlexReport.CustomFields.SuperLabel";
		private string mapFieldName = "C1.Win.FlexReport.CustomFields.Map";
		#endregion ** fields

		#region ** ctors

		/// <summary>
		/// IsLicensed is called only for its side effects, and its return value is ignored.
		/// </summary>
		public FlexReport()
		{
			SpreadLicenseProvider.IsLicensed(typeof(FlexReport));
		}

		/// <summary>
		/// Leaves every field at its initializer and skips the license call made by the
		/// parameterless constructor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public FlexReport(string info)
		{
		}

		/// <summary>
		/// Runs the base dispose first, then clears content and fonts. The cleanup runs whether
		/// disposing is true or false.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			InternalClearContent();
			FontHolder.ClearFontFiles();
			ClearTempFontFiles();
		}

		/// <summary>
		/// Deletes only the files directly inside the per-thread folder, leaving subfolders and the
		/// folder itself. Any exception is swallowed, so a file that can't be deleted ends the loop
		/// and the remaining files stay.
		/// </summary>
		private static void ClearTempFontFiles()
		{
			try
			{
				string folder = Path.Combine(Path.GetTempPath(), "C1FlexReportFonts");
				// The folder name includes the current managed thread id, so files written under
				// another thread's id are not touched here.
				folder = Path.Combine(folder, Environment.CurrentManagedThreadId.ToString());
				if (Directory.Exists(folder))
				{
					foreach (string file in Directory.GetFiles(folder))
					{
						File.Delete(file);
					}
				}
			}
			catch
			{
			}
		}

		#endregion ** ctors

        #region ** private

        /// <summary>
        /// ShouldSerializeX and ResetX pairs follow the component-model naming convention:
        /// designers and serializers find them by reflection to decide whether to persist a
        /// property and how to restore its default.
        /// </summary>
        private bool ShouldSerializeRightToLeft()
        {
            return rightToLeftOverride.HasValue;
        }
        private void ResetRightToLeft()
        {
            rightToLeftOverride = null;
        }

        private bool ShouldSerializeReportInfo()
        {
            // Each sub-object decides for itself whether it differs from its defaults, and the
            // Reset methods below hand the work to it in the same way.
            return reportInfo.ShouldSerialize();
        }
        private void ResetReportInfo()
        {
            reportInfo.Clear();
        }

        private bool ShouldSerializeLayout()
        {
            return layout.ShouldSerialize();
        }
        private void ResetLayout()
        {
            layout.Reset();
        }

        private bool ShouldSerializeBehaviorOptions()
        {
            return behaviorSettings.ShouldSerialize();
        }
        private void ResetBehaviorOptions()
        {
            behaviorSettings.Reset();
        }

        private bool ShouldSerializeWatermark()
        {
            return backgroundWatermark.ShouldSerialize();
        }
        private void ResetWatermark()
        {
            backgroundWatermark.Reset();
        }

        private bool ShouldSerializeOverlay()
        {
            return overlayValue.ShouldSerialize();
        }
        private void ResetOverlay()
        {
            overlayValue.Reset();
        }

        private bool ShouldSerializeFont()
        {
            return fontsCollection.ShouldSerialize();
        }
        private void ResetFonts()
        {
            fontsCollection.ReleaseItems();
        }

        /// <summary>
        /// Stands in for a field whose type can't be created. A TextField shows the formatted
        /// message with the type name, and the TextField props table then reads the stored
        /// properties from the reader, so position and style are still restored.
        /// </summary>
        private object CreateUnsupportedField(C1ReaderBase reader, string type)
        {
            TextField f = new TextField();
            f.Text = string.Format(Strings.UnsupportedFieldType, type);
            new FieldBase.PropsTable<TextField>().Deserialize(reader, f);
            return f;
        }

        #endregion ** private
        #region ** Serialization

        /// <summary>
        /// Virtual, so a subclass can supply its own props table in place of the static shared
        /// cache.
        /// </summary>
        internal virtual IC1PropsTable GetPropsTable()
        {
            return propsCache;
        }

        /// <summary>
        /// Empty hook, so the base class writes nothing extra. Subclasses override it to add their
        /// own content.
        /// </summary>
        protected virtual void Write(C1WriterBase writer)
        {
        }

        /// <summary>
        /// Empty hook, so the base class ignores extra properties. Subclasses override it to read
        /// what Write adds.
        /// </summary>
        protected virtual void ReadProp(C1ReaderBase reader)
        {
        }

        #endregion ** Serialization

        #region ** Style management

        private void EnsureDefaultStyles()
        {
            // Returns early once the styles exist, so later changes to ActualCulture or
            // ActualRightToLeft don't reach these styles. Only defaultStyle is checked, so all
            // three styles are created together.
            if (defaultStyle != null) return;

            defaultStyle = new C1.Document.Style() { Owner = RenderDocument.Style.Children };
            defaultStyle.FontName = "Arial";
            defaultStyle.FontSize = 10;
            defaultStyle.Culture = ActualCulture;
            defaultStyle.RightToLeft = ActualRightToLeft;
            defaultStyle.ForeColor = C1.Interop.C1Colors.Black;
            // Every box using this style gets a red dashed border of width 15, given in the same
            // units as the other sizes passed here.
            defaultStyle.Borders = new C1.Document.Border(15, C1.Interop.C1Colors.Red, C1.Document.DashStyle.Dash);

            groupFooterStyle = new C1.Document.Style() { Owner = defaultStyle.Children };
            groupFooterStyle.FontSize = 12;
            // Setting Parents lets unset values flow down from defaultStyle. For example, this
            // style gets FontName Arial from defaultStyle and its own FontSize of 12.
            groupFooterStyle.Parents = defaultStyle;

            detailStyle = new C1.Document.Style() { Owner = defaultStyle.Children };
            detailStyle.ForeColor = C1.Interop.C1Colors.Red;
            detailStyle.Parents = defaultStyle;
        }


        #endregion

        #region ** Events handlers
        private void OnRightToLeftPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both handlers react the same way: any right-to-left or layout property change is
            // reported as a change to the report definition.
            OnReportDefinitionChanged();
        }

        private void OnLayoutPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnReportDefinitionChanged();
        }
        #endregion

        #region ** C1DocumentSource overrides

        private static XmlDocumentWrapperBase LoadXmlFromStream(Stream r)
        {
            // These three loaders only forward to the matching XmlDocumentWrapper factory, for a
            // stream, a string or a file path.
            return XmlDocumentWrapper.FromStream(r);
        }
        private static XmlDocumentWrapperBase LoadXmlFromString(string r)
        {
            return XmlDocumentWrapper.FromString(r);
        }
        private static XmlDocumentWrapperBase LoadXmlFromFile(string r)
        {
            return XmlDocumentWrapper.FromFile(r);
        }
        #endregion

        internal DictionaryImage AddDictionaryImage(string key)
        {
            // GetUniqueName turns the key into a name not yet in the dictionary, so two calls with
            // the same key still add two separate images.
            DictionaryImage image = new DictionaryImage(RenderDocument.Dictionary.GetUniqueName(key));
            RenderDocument.Dictionary.Add(image);
            return image;
        }

        /// <summary>
        /// A brick split across pages carries CommonInfo, a matrix of its pieces in rows and
        /// columns. This method gives each piece offsets so that its background and content are
        /// drawn as a slice of one continuous area the size of the unsplit brick. For each piece,
        /// the two offsets on an axis add up to the full size minus that piece's own extent.
        /// </summary>
        private void ApplyBrickOffsets(BrickBase brick)
        {
            // Bricks that were never split, or were already handled, have no CommonInfo. They
            // return here, and their children are not visited.
            if (brick.CommonInfo == null)
                return;

            BrickCommonInfo info = brick.CommonInfo;

            RenderObject o = brick.RenderObject;
            C1.Document.Border b = o.Style.GetBorder();
            // Only half of each border width is taken off the space.
            C1.Interop.Thickness bWidth = new C1.Interop.Thickness(b.Left.ActualWidth / 2, b.Top.ActualWidth / 2, b.Right.ActualWidth / 2, b.Bottom.ActualWidth / 2);
            C1.Interop.Thickness padding = o.Style.Padding;

            double[] heights = new double[info.Rows.Count];
            double[] heightsWithPadding = new double[info.Rows.Count];

            C1.Interop.Size size = C1.Document.Utils.ZeroSize;
            C1.Interop.Size sizeWithPadding = C1.Document.Utils.ZeroSize;

            for (int row = 0; row < info.Rows.Count; row++)
            {
                BrickCommonInfo.MatrixRow matrixRow = info.Rows[row];

                double rowHeight = 0;
                double rowWidth = 0;

                for (int col = 0; col < matrixRow.Count; col++)
                {
                    RenderFragment rf = matrixRow[col].RenderFragment;
                    // The row height is its tallest piece, and the row width is the sum of its
                    // pieces' widths.
                    rowHeight = Math.Max(rowHeight, rf.Bounds.Height);
                    rowWidth += rf.Bounds.Width;
                }

                double h = rowHeight;
                double hp = rowHeight;

                // Top and bottom borders come off only the outer rows, unless the vertical split
                // mode draws borders on every piece, in which case every row loses them.
                if (row == 0 || o.BordersSplitVertMode != BordersSplitMode.DoNotSplit)
                {
                    h -= bWidth.Top;
                    hp -= bWidth.Top + padding.Top;
                }

                if (row == info.Rows.Count - 1 || o.BordersSplitVertMode != BordersSplitMode.DoNotSplit)
                {
                    h -= bWidth.Bottom;
                    hp -= bWidth.Bottom + padding.Bottom;
                }

                double w = rowWidth - bWidth.Left - bWidth.Right;
                double wp = rowWidth - bWidth.Left - bWidth.Right - padding.Left - padding.Right;

                if (o.BordersSplitHorzMode != BordersSplitMode.DoNotSplit)
                {
                    // When horizontal splits repeat borders, each extra column in the row takes
                    // off its own left and right border. For example, 3 columns with borders of 1
                    // on each side remove another 2 × 2 = 4.
                    w -= (matrixRow.Count - 1) * (bWidth.Left + bWidth.Right);
                    wp -= (matrixRow.Count - 1) * (bWidth.Left + bWidth.Right + padding.Left + padding.Right);
                }

                // The combined width is the widest row, and the combined height is the sum of the
                // row heights.
                size.Width = Math.Max(size.Width, w);
                sizeWithPadding.Width = Math.Max(sizeWithPadding.Width, wp);

                heights[row] = h;
                heightsWithPadding[row] = hp;

                size.Height += h;
                sizeWithPadding.Height += hp;
            }

            double vOffset = 0;
            double vPadOffset = 0;

            for (int row = 0; row < info.Rows.Count; row++)
            {
                BrickCommonInfo.MatrixRow matrixRow = info.Rows[row];

                // Example with two rows of height 100 and no borders: the total is 200, so row 0
                // gets Top 0 and Bottom 100, and row 1 gets Top -100 and Bottom 0.
                C1.Interop.Thickness offset = new C1.Interop.Thickness();
                offset.Top = vOffset;
                offset.Bottom = size.Height + vOffset - heights[row];

                C1.Interop.Thickness contentOffset = new C1.Interop.Thickness();

                // Content offsets are computed only when the brick asks for them. Otherwise they
                // stay at their default.
                if (brick.VUseContentOffset)
                {
                    contentOffset.Top = vPadOffset;
                    contentOffset.Bottom = sizeWithPadding.Height + vPadOffset - heightsWithPadding[row];
                }

                vOffset -= heights[row];
                vPadOffset -= heightsWithPadding[row];

                double hOffset = 0;
                double hPadOffset = 0;

                for (int col = 0; col < matrixRow.Count; col++)
                {
                    RenderFragment rf = matrixRow[col].RenderFragment;

                    double w = rf.Bounds.Width;
                    double wp = rf.Bounds.Width;

                    // The same rule as for rows applies across columns: left and right borders
                    // come off only the outer columns unless the horizontal split mode repeats
                    // them.
                    if (col == 0 || o.BordersSplitHorzMode != BordersSplitMode.DoNotSplit)
                    {
                        w -= bWidth.Left;
                        wp -= bWidth.Left + padding.Left;
                    }

                    if (col == matrixRow.Count - 1 || o.BordersSplitHorzMode != BordersSplitMode.DoNotSplit)
                    {
                        w -= bWidth.Right;
                        wp -= bWidth.Right + padding.Right;
                    }

                    offset.Left = hOffset;
                    offset.Right = size.Width + hOffset - w;

                    if (brick.HUseContentOffset)
                    {
                        contentOffset.Left = hPadOffset;
                        contentOffset.Right = sizeWithPadding.Width + hPadOffset - wp;
                    }

                    hOffset -= w;
                    hPadOffset -= wp;

                    rf.BackgroundOffset = offset;
                    rf.ContentOffset = contentOffset;
                }
            }

            foreach (BrickCommonInfo.MatrixRow matrixRow in info.Rows)
            {
                foreach (BrickBase brk in matrixRow)
                {
                    // Clears CommonInfo on every piece so that a later call on any of them returns
                    // at once, then recurses into their children.
                    brk.CommonInfo = null;

                    if (brk.HasChildren)
                        foreach (BrickBase child in brk.Children)
                            ApplyBrickOffsets(child);
                }
            }
        }

        private void ApplyContainerOffsets(RenderedBrick row)
        {
            ApplyBrickOffsets(row);
        }

        /// <summary>
        /// Turns one laid-out chunk into C1Page objects under renderLock, all sharing the
        /// first body section; each page is drawn from the bottom layer up as watermark, content,
        /// then overlay.
        /// </summary>
        private void AddPages(PageLayout chunk)
        {
            // Recorded before any page is added, so OnPagesLoaded receives the index of the first
            // new page.
            int pageIndex;

            lock (renderLock)
            {
                RenderSection section;

                // All pages share the first body section, which is created only if the document
                // has none yet.
                if (this.renderingPageSet.Document.Body.Sections.Count > 0)
                {
                    section = this.renderingPageSet.Document.Body.Sections[0];
                }
                else
                {
                    section = new RenderSection();
                    this.renderingPageSet.Document.Body.Sections.Add(section);
                }

                pageIndex = this.renderingPageSet.Pages.Count;

                foreach (PageDescriptor row in chunk.Columns)
                {
                    C1Page page = new C1Page(RenderDocument);
                    page.Owner = this;
                    // Taken from the running count, so page indexes stay consecutive across
                    // chunks.
                    page.PageIndex = this.renderingPageSet.Pages.Count;

                    page.X = row.X;
                    page.Y = chunk.Y;

                    page.PageNo = row.PageNo;
                    page.PageCount = row.PageCount;

                    page.FullWidth = row.PageWidth;
                    page.FullHeight = chunk.PageHeight;
                    page.Margins = new C1.Interop.Thickness(
                        row.MarginLeft,
                        chunk.MarginTop,
                        row.MarginRight,
                        chunk.MarginBottom);

                    RenderSectionFragment content = new RenderSectionFragment(section);
                    content.Bounds = new C1.Interop.Rect(0, 0, page.FullWidth, page.FullHeight);
                    page.Fragments.Add(content);

                    var watermarkFragment = backgroundWatermark.CreateRenderFragment(page, "Watermark");
                    if (watermarkFragment != null)
                    {
                        section.ChildObjects.Add(watermarkFragment.RenderObject);
                        content.ChildFragments.Add(watermarkFragment);
                    }

                    foreach (RenderedBrick binding in row.Bricks)
                    {
                        // Objects that already have an owner are not added to the section again,
                        // while their fragments are still attached to this page.
                        if (binding.RenderObject.Owner == null)
                            section.ChildObjects.Add(binding.RenderObject);
                        content.ChildFragments.Add(binding.RenderFragment);
                    }

                    var overlayFragment = overlayValue.CreateRenderFragment(page, "Overlay");
                    if (overlayFragment != null)
                    {
                        section.ChildObjects.Add(overlayFragment.RenderObject);
                        content.ChildFragments.Add(overlayFragment);
                    }

                    // add page to full chunk:
                    this.renderingPageSet.Pages.Add(page);
                }
            }

            // Page-count events are raised only when hasPagesLoaded is set, and they fire after
            // the lock has been released.
            if (this.hasPagesLoaded)
            {
                PageCount += chunk.Columns.Count;
                FirePageCountChanged();
                OnPagesLoaded(pageIndex, chunk.Columns.Count);
            }
        }

        private void RenderFooterSection(Section a, double x0, double y0, double x1, double y1)
        {
            // The footer renders in the report data scope, and the previous scope is put
            // back afterwards.
            DataScope sds0 = scriptContext.SetDataScope(reportDataScope);

            // The OnPrint script runs before the brick is created, so any changes it makes to the
            // section appear in the output.
            ExecuteOnPrintScript(a);

            SectionRenderBrick row = a.CreateRenderBrick();

            a.ApplyStyle(row);

            PlaceSection(row, this.currentDescriptor, x0, y0, x1, y1);
            ApplyContainerOffsets(row);

            scriptContext.SetDataScope(sds0);
        }

        /// <summary>
        /// Places group footers that print at the page bottom, stacked upward from FooterTop,
        /// working from the innermost spec outward and stopping at the first footer without
        /// PrintAtPageBottom; the remaining footers from the outer side are then placed downward
        /// from currentY while space remains.
        /// </summary>
        private void RenderBottomSections()
        {
            bool foundPageFooter = false;
            double posForAbsoluteFooter = currentPageLayout.MaxBottom;
            int i;
            // Walks from the innermost spec outward. Only Expanded specs are considered, and specs
            // that are not Expanded do not stop the walk.
            for (i = columnSpecs.Count - 1; (i >= 0); i--)
            {
                ColumnSpec gi = columnSpecs[i];
                if (gi.Sizing == ColumnSizing.Expanded)
                {
                    Section footer = gi.Group.SectionFooter;
                    if (footer.PrintAtPageBottom == false)
                        break;
                    foundPageFooter = true;
                    DataScope oldScope = scriptContext.SetDataScope(gi.DataScope);
                    // When this option is set, the height is recomputed for each instance, so a
                    // footer that repeats for several groups gets its own size each time.
                    if (behaviorSettings.FireOnFormatForEachInstanceOfRepeatedGroupSection)
                    {
                        footer.ComputeLayoutHeight(false, true);
                    }
                    if (footer.Visible)
                    {
                        ExecuteOnPrintScript(footer);

                        SectionRenderBrick row = footer.CreateRenderBrick();

                        footer.ApplyStyle(row);

                        double h = footer.RenderHeight;

                        PlaceSection(row, currentDescriptor, currentX, posForAbsoluteFooter - h, currentX + currentPageLayout.ColumnWidth, posForAbsoluteFooter);
                        posForAbsoluteFooter -= h;
                        ApplyContainerOffsets(row);
                    }
                    scriptContext.SetDataScope(oldScope);
                }
            }

            // Covers indices 0 through i, including the spec whose footer stopped the first loop.
            // For example, with 3 specs where index 2 prints at the bottom and index 1 doesn't,
            // index 2 goes at the bottom and indices 0 and 1 follow here.
            for (int j = 0; (j <= i); j++)
            {
                // Stops once the FC.L check between currentY and the lowest free position fails.
                if (!FC.L(currentY, posForAbsoluteFooter)) break;
                ColumnSpec gi = columnSpecs[j];
                if (gi.Sizing == ColumnSizing.Expanded)
                {
                    Section footer = gi.Group.SectionFooter;
                    DataScope oldScope = scriptContext.SetDataScope(gi.DataScope);
                    if (behaviorSettings.FireOnFormatForEachInstanceOfRepeatedGroupSection)
                    {
                        footer.ComputeLayoutHeight(false, true);
                    }
                    if (footer.Visible)
                    {
                        ExecuteOnPrintScript(footer);

                        SectionRenderBrick row = footer.CreateRenderBrick();

                        footer.ApplyStyle(row);

                        PlaceSection(row, currentDescriptor, currentX, currentY, currentX + currentPageLayout.ColumnWidth, currentY + footer.RenderHeight);
                        currentY = row.Bottom;
                        ApplyContainerOffsets(row);
                    }
                    scriptContext.SetDataScope(oldScope);
                }
            }

            // When a footer is pinned to the page bottom, the column counts as filled down to
            // MaxBottom, not just to currentY.
            if (foundPageFooter)
            {
                maxBottom = System.Math.Max(maxBottom, currentPageLayout.MaxBottom);
                return;
            }
            maxBottom = System.Math.Max(maxBottom, currentY);
        }

        private void RenderBodySection(RenderedBrick row, double y0, double y1)
        {
            // Without horizontal splitting, the section is placed once across the combined width
            // of all columns, starting from the left margin.
            if(!BehaviorOptions.AllowHorizontalSplitting)
            {
                PlaceSection(row, currentDescriptor, currentDescriptor.MarginLeft, y0, currentPageLayout.ColumnWidth * currentPageLayout.ColumnCount + currentDescriptor.MarginLeft, y1);
                return;
            }
            row.HBuildBreaks(this, pendingBreaks, row.Width, 0, 0, row.Width);

            SplitPositionBase best;
            var breaksContext = new SplitContext(this);
            bool placed = false;
            while (true)
            {
                // Read again from currentDescriptor on each pass. For example, a page width of 800
                // with margins of 50 and 50 gives 700.
                double pos = currentDescriptor.PageWidth - currentDescriptor.MarginLeft - currentDescriptor.MarginRight;
                if (pendingBreaks.Count > 0 && FC.LEQ(pendingBreaks[0].Position, pos))
                {
                    int j = 0;
                    best = null;
                    for (; (j < pendingBreaks.Count); j++)
                    {
                        if (!FC.LEQ(pendingBreaks[j].Position, pos)) break;
                        // Each candidate break at or before pos is tried, with the slack left
                        // after it. A break at 650 against a pos of 700 asks for a slack of 50.
                        // The first candidate that yields a split is used.
                        var requestedPosition = new RequestedSplitPosition(pendingBreaks[j], pos - pendingBreaks[j].Position);
                        best = row.HFindSplitPosition(requestedPosition, breaksContext);
                        if (best != null)
                            break;
                    }

                    if (best != null)
                    {
                        // HSplit takes off the left part that fits, places it on the current
                        // slice, and moves to the next slice. It then rebuilds the breaks for the
                        // remainder and trims them with RemoveMinAndMax.
                        RenderedBrick header = (RenderedBrick)row.HSplit(best);
                        PlaceSection(header, currentDescriptor, currentDescriptor.MarginLeft, y0, currentDescriptor.PageWidth - currentDescriptor.MarginRight, y1);

                        AdvanceSlice();

                        pendingBreaks.Clear();
                        row.HBuildBreaks(this, pendingBreaks, row.Width, 0, 0, row.Width);
						pendingBreaks.RemoveMinAndMax(row.Width);
                        continue;
                    }
                    // A break exactly at the available width means the rest fits, so it is placed
                    // between y0 and y1.
                    if (FC.EQ(pendingBreaks[j - 1].Position, pos))
                    {
                        PlaceSection(row, currentDescriptor, currentDescriptor.MarginLeft, y0, currentDescriptor.PageWidth - currentDescriptor.MarginRight, y1);
                        placed = true;
                        break;
                    }
                }

                if (row.FitsWidth(pos))
                {
                    PlaceSection(row, currentDescriptor, currentDescriptor.MarginLeft, y0, currentDescriptor.PageWidth - currentDescriptor.MarginRight, y1);
                    placed = true;
                    break;
                }

                // If no listed break works and the row is too wide, a split at exactly pos is
                // tried with no slack.
                var aftreMathc = new RequestedSplitPosition(pos, 0);
                best = row.HFindSplitPosition(aftreMathc, breaksContext);
                if (best != null)
                {
                    RenderedBrick header = (RenderedBrick)row.HSplit(best);
                    PlaceSection(header, currentDescriptor, currentDescriptor.MarginLeft, y0, currentDescriptor.PageWidth - currentDescriptor.MarginRight, y1);

                    AdvanceSlice();

                    pendingBreaks.Clear();
                    row.HBuildBreaks(this, pendingBreaks, row.Width, 0, 0, row.Width);
					pendingBreaks.RemoveMinAndMax(row.Width);
                    continue;
                }

				// As a last attempt, keep-together rules are dropped and the loop runs again. If
				// there were none to drop, the loop ends with the row still unplaced.
				if (breaksContext.HasKeepTogether())
                {
                    breaksContext.DisableKeepTogether();
                }
				else
				{
					break;
				}
            }
            // A row that couldn't be split is placed whole on the current slice.
            if (!placed)
                PlaceSection(row, currentDescriptor, currentDescriptor.MarginLeft, y0, currentDescriptor.PageWidth - currentDescriptor.MarginRight, y1);

            // Resets to the first column descriptor, so the next section starts on the first
            // slice.
            currentDescriptor = currentPageLayout.Columns[0];
        }

        private void RenderSectionsAtBottom(List<IReportDefinition> rows, double y0, double y1)
        {
            // Starting from the end of the list, sections marked PrintAtPageBottom are stacked
            // upward from y1. The first one found is placed lowest, and the loop stops at the
            // first section without the flag.
            int i = rows.Count - 1;
            for (; i >= 0 && rows[i].DataRowSection.PrintAtPageBottom; i--)
            {
                var groupInstance = rows[i];
                Section section = groupInstance.DataRowSection;
                DataScope oldScope = scriptContext.SetDataScope(groupInstance.DataRowScope);
                if (behaviorSettings.FireOnFormatForEachInstanceOfRepeatedGroupSection)
                {
                    section.ComputeLayoutHeight(false, true);
                }
                if (section.Visible)
                {
                    ExecuteOnPrintScript(section);
                    // Field values are precalculated in the section's own data scope, before its
                    // brick is built.
                    section.PrecalculateFieldValues();

                    SectionRenderBrick row = section.CreateRenderBrick();

                    section.ApplyStyle(row);

                    double h = section.RenderHeight;

                    RenderBodySection(row, y1 - h, y1);
                    y1 -= h;
                    ApplyContainerOffsets(row);
                }
                scriptContext.SetDataScope(oldScope);
            }

            // The remaining sections are placed downward from y0 and stop once the FC.L check
            // between y0 and y1 fails, so they never overlap the sections stacked at the bottom.
            for (int j = 0; (j <= i); j++)
            {
                if (!FC.L(y0, y1)) break;
                var groupInstance = rows[j];
                Section section = groupInstance.DataRowSection;
                DataScope oldScope = scriptContext.SetDataScope(groupInstance.DataRowScope);
                if (behaviorSettings.FireOnFormatForEachInstanceOfRepeatedGroupSection)
                {
                    section.ComputeLayoutHeight(false, true);
                }
                if (section.Visible)
                {
                    ExecuteOnPrintScript(section);
                    section.PrecalculateFieldValues();

                    SectionRenderBrick row = section.CreateRenderBrick();

                    section.ApplyStyle(row);

                    RenderBodySection(row, y0, y1);
                    y0 = row.Bottom;
                    ApplyContainerOffsets(row);
                }
                scriptContext.SetDataScope(oldScope);
            }
        }

        private void RenderPageFooters(double y1_column)
        {
            // The footer area starts above the bottom margin. For example, a page height of 15840
            // with a bottom margin of 1440 gives 14400.
            double pageFooterTop = currentPageLayout.PageHeight - currentPageLayout.MarginBottom;

            if (currentPageLayout.IsLast)
            {
                // The using block restores the previous data scope even if rendering throws.
                // SetBookmark moves the data handler back to the saved position first, so
                // page-footer fields read that row.
                using (var rollback = new DataScopeHolder(scriptContext, pageDataScope))
                {
                    dataHandler.SetBookmark(bookmarkIndex);
                    currentDescriptor = currentPageLayout.Columns[0];

                    Section pageFooter = sections.PageFooter;
                    pageFooter.ComputeLayoutHeight(false, true);

                    if (pageFooter.Visible)
                    {
                        if (BehaviorOptions.AllowHorizontalSplitting)
                        {
                            RenderFooterSection(pageFooter, currentDescriptor.MarginLeft, pageFooterTop - sections.PageFooter.RenderHeight, currentDescriptor.PageWidth - currentDescriptor.MarginRight, pageFooterTop);
                        }
                        else
                        {
                            RenderFooterSection(pageFooter, currentDescriptor.MarginLeft, pageFooterTop - sections.PageFooter.RenderHeight, currentDescriptor.MarginLeft + currentPageLayout.ColumnWidth * currentPageLayout.ColumnCount, pageFooterTop);
                        }
                        // Lowering pageFooterTop keeps the bottom-printed sections below from
                        // overlapping the page footer.
                        pageFooterTop -= pageFooter.RenderHeight;
                    }
                }
            }

            // Bottom sections are needed when the report's own data row prints at the bottom, or
            // when any spec is Collapsed.
            bool hasDetailRow =
                currentPageLayout.PrintDataRowAtBottom ||
                columnSpecs.Any(spec => spec.Sizing == ColumnSizing.Collapsed);

            if (hasDetailRow)
            {
                List<IReportDefinition> rows = new List<IReportDefinition>();

                // Collapsed specs that are not yet completed are added innermost first, and the
                // report itself is added last. RenderSectionsAtBottom therefore considers the
                // report's data row first when stacking from the bottom.
                for (int i = columnSpecs.Count - 1; (i >= 0); i--)
                {
                    ColumnSpec gi = columnSpecs[i];
                    if (!gi.Completed && gi.Sizing == ColumnSizing.Collapsed)
                        rows.Add(gi);
                }

                if (currentPageLayout.PrintDataRowAtBottom)
                    rows.Add(this);

                RenderSectionsAtBottom(rows, y1_column, pageFooterTop);
            }

            // On the last layout with several column descriptors, the page footer is repeated for
            // descriptors 1 and onward. Each copy is placed against the page bottom margin, with
            // its height recomputed for each descriptor.
            if (currentPageLayout.IsLast && currentPageLayout.Columns.Count > 1)
            {
                using (var rollback = new DataScopeHolder(scriptContext, pageDataScope))
                {
                    dataHandler.SetBookmark(bookmarkIndex);

					for (int i = 1; i < currentPageLayout.Columns.Count; i++)
                    {
                        currentDescriptor = currentPageLayout.Columns[i];
                        sections.PageFooter.ComputeLayoutHeight(false, true);
                        if (sections.PageFooter.Visible)
                        {
                            RenderFooterSection(
                                sections.PageFooter,
                                currentDescriptor.MarginLeft,
                                currentPageLayout.PageHeight - currentPageLayout.MarginBottom - sections.PageFooter.RenderHeight,
                                currentDescriptor.PageWidth - currentDescriptor.MarginRight,
                                currentPageLayout.PageHeight - currentPageLayout.MarginBottom);
                            pageFooterTop -= sections.PageFooter.RenderHeight;
                        }
                    }
                }
            }
        }

        private void RenderRepeatingHeaders(bool forceForLoadDataOfFlexReport, RenderedBrick header)
		{
            // Walks the specs from the outermost to the innermost, repeating only headers whose
            // Repeat flag is set.
            for (int i = 0; i < columnSpecs.Count; i++)
            {
                ColumnSpec gi = columnSpecs[i];
                Section pageHeader = gi.Group.SectionHeader;
                if (!pageHeader.Repeat) continue;

                // Headers are skipped when the brick passed in has a client height of zero. A null
                // header never causes a skip.
                if (header != null && header.ClientHeight == 0) continue;

                using (DataScopeHolder r = new DataScopeHolder(scriptContext, gi.DataScope))
                {
                    // Moves to the group's first row, so the repeated header shows the same values
                    // as on its first appearance. Leaving through continue still disposes the
                    // holder and restores the scope.
                    gi.DataScope.DataHandler.MoveFirst();

                    pageHeader.ComputeLayoutHeight(false, true);
                    if (!pageHeader.Visible) continue;

                    // In multi-column pages, column-layout headers are skipped during this forced
                    // pass unless the column mode is PageBreak.
                    if (pageHeader.UseColumnLayout && currentPageLayout.ColumnCount > 1 && forceForLoadDataOfFlexReport && columnMode != PageColumnMode.PageBreak)
                        continue;

                    ExecuteOnPrintScript(pageHeader);

                    double add = pageHeader.RenderHeight;

                    SectionRenderBrick row = pageHeader.CreateRenderBrick();

                    pageHeader.ApplyStyle(row);

                    // A column-layout header takes only the current column's width and moves only
                    // currentY down.
                    if (currentPageLayout.ColumnCount > 1 && pageHeader.UseColumnLayout)
                    {
                        PlaceSection(row, currentDescriptor, currentX, currentY, currentX + currentPageLayout.ColumnWidth, currentY + add);
                        this.currentY += add;
                    }
                    else 
                    {
                        // A full-width header also raises the page layout's Top and
                        // bottomPosition, so all columns start below it. For example, an add of
                        // 300 at a currentY of 1000 moves both to 1300.
                        RenderBodySection(row, this.currentY, currentY + add);
                        this.currentPageLayout.Top += add;
                        this.currentY += add;
                        this.bottomPosition = this.currentY;
                    }

                    ApplyContainerOffsets(row);
                }
            }
        }
    }
}
