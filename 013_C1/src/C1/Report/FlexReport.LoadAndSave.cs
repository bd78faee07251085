using C1.Document;
using C1.Document.Export;
using C1.Document.Serialization;
using C1.Document.Util;
using C1.Report.ScriptEngine;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace C1.Report
{
    /// <summary>
    /// Represents a control that creates banded reports and provides previewing, printing and exporting functionalities.
    /// </summary>
    public partial class FlexReport : C1DocumentSource, IC1Serializable, IReportHost
    {
        #region public properties

        /// <summary>
        /// Gets or sets the page number for multi-part layout rendering: 0 - to render the whole report layout; 1, 2? ... to page-by-page render.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Int32 LabelOffset
        {
            // Stored in labelOffsetValue, which Clear resets to 0 and CopyDefinitionFrom copies from
            // the source.
            get { return labelOffsetValue; }

            set
            {
                // Negative values are rejected. 0 is also the value ResetState restores.
                if (value < 0)
                {
                    throw new ArgumentException(Strings.LabelOffsetCannotBeNegative);
                }
                // Assigning the current value neither marks the definition changed nor raises
                // ReportDefinitionChanged. The other setters below follow the same rule.
                if (labelOffsetValue == value)
                {
                    return;
                }
                labelOffsetValue = value;
                OnReportDefinitionChanged();

            }
        }

        /// <summary>
        /// Gets or sets a value indicating the Method Used to process CanGrow/CanShrink Fields
        /// </summary>
        [DefaultValue(GrowShrinkModeEnum.C1Report)]
        [C1Category("Behavior")]
        [C1Description("C1FlexReport.GrowShrinkMode", "Method used to process CanGrow/CanShrink fields.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GrowShrinkModeEnum GrowShrinkMode
        {
            get
            {
                return growShrinkMode;
            }
            set
            {
                if (growShrinkMode == value)
                {
                    return;
                }
                growShrinkMode = value;
                OnReportDefinitionChanged();
            }
        }

        /// <summary>
        /// Gets or sets whether script errors should be ignored.
        /// </summary>
        [DefaultValue(true)]
        [C1Category("Behavior")]
        [C1Description("C1FlexReport.IgnoreScriptErrors", "Indicates whether by default script errors should be ignored.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean IgnoreScriptErrors
        {
            // Stored in ignoreScriptErrorsValue, which ResetState sets to true, in line with
            // DefaultValue(true).
            get { return ignoreScriptErrorsValue; }
            set
            {
                if (ignoreScriptErrorsValue == value)
                {
                    return;
                }
                ignoreScriptErrorsValue = value;
                OnReportDefinitionChanged();
            }
        }

        /// <summary>
        /// Gets or sets whether master report's script objects should be visible to subreports.
        /// </summary>
        [DefaultValue(false)]
        [C1Category("Behavior")]
        [C1Description("C1FlexReport.ExposeScriptObjects", "Indicates whether master report's script objects should be visible to subreports.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean ExposeScriptObjects
        {
            // Stored in exposeScriptObjectsValue, which ResetState sets to false, in line with DefaultValue(false).
            get { return exposeScriptObjectsValue; }
            set
            {
                if (exposeScriptObjectsValue == value)
                {
                    return;
                }
                exposeScriptObjectsValue = value;
                OnReportDefinitionChanged();
            }
        }

        /// <summary>
        /// Gets or sets how many detail records to render per page or group.
        /// </summary>
        [DefaultValue(0)]
        [C1Category("Behavior")]
        [C1Description("C1FlexReport.RecordsPerPage", "If non-0, specifies the number of detail records to render per page or group.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Int32 RecordsPerPage
        {
            get
            {
                // Stored in recordsPerPageValue. The setter accepts any value, including negatives, and
                // ResetState restores 0.
                return recordsPerPageValue;
            }
            set
            {
                if (recordsPerPageValue == value)
                {
                    return;
                }
                recordsPerPageValue = value;
                OnReportDefinitionChanged();
            }
        }

        /// <summary>
        /// Gets or sets the 0-based index of the page to focus on when generating the document in an asynchronous mode.
        /// </summary>
        /// <remarks>
        /// Set this property from the <see cref="AsyncActionProgressAvailable">AsyncActionProgressAvailable</see> event handler to have the specified page generated and available for preview.
        /// Setting this property outside the above event handler leads to an unpredictable behavior.</remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Page
        {
            get
            {
                // With no current descriptor, meaning no async generation in progress, the getter
                // reports 0 instead of failing.
                if (currentDescriptor != null)
                {
                    return currentDescriptor.Index;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // Setting is only possible while a descriptor exists, i.e. during asynchronous
                // generation. Otherwise InvalidOperationException is thrown.
                if (currentDescriptor == null)
                {
                    throw new InvalidOperationException();
                }
                currentDescriptor.Index = value;
            }
        }

        /// <summary>
        /// Parent report, if this one is a subreport, otherwise, <c>null</c>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FlexReport ParentReport
        {
            get
            {
                // Null whenever the report has no brickSink, i.e. it is not being rendered as a
                // subreport.
                if (brickSink != null)
                {
                    return brickSink.ParentReport;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns a text description of the report.
        /// </summary>
        /// <remarks>
        /// <para>Setting the value of this property discards the current report definition and creates a new one from the given text value.</para>
        /// <para>This property may also return <see cref="String.Empty">an empty string</see> if there is no current report definition.</para>
        /// </remarks>
        [Browsable(false)]
        public String ReportDefinition
        {
            get
            {
                using (StringWriter sw = new StringWriter(CultureInfo.InvariantCulture))
                {
                    XmlWriterSettings xs = new XmlWriterSettings();
                    xs.OmitXmlDeclaration = true;
                    using (XmlWriter xw = XmlWriter.Create(sw, xs))
                    {
                        // Embeds images and subreports so the returned text stands alone. The XML
                        // declaration is omitted so the string is a bare element that
                        // SetReportDefinition can read back.
                        Save(xw, true, FontEmbedType.None);
                    }
                    sw.Flush();
                    return sw.ToString();
                }
            }
            set
            {
                // Assigning through the property always leaves the report marked dirty.
                SetReportDefinition(value, true);
            }
        }

        /// <summary>
        /// Gets the watermark drawn under the report's main content.
        /// </summary>
        [C1Category("Layout")]
        [C1Description("C1FlexReport.Watermark", "The watermark drawn under the report's main content.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Watermark Watermark
        {
            get { return backgroundWatermark; }
        }

        /// <summary>
        /// Gets the overlay drawn over the report's main content.
        /// </summary>
        [C1Category("Layout")]
        [C1Description("C1FlexReport.Overlay", "The overlay drawn over the report's main content.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Watermark Overlay
        {
            get { return overlayValue; }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Sorts the fields in the fields collections based on the Top and Left Properties and sets the
        /// Fields' Tab Indices
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SortFields()
        {
            // Renumbers after sorting so FieldIndex runs 0..Count-1 in the new order, e.g. three
            // fields get 0, 1, 2 from top-left onward.
            fields.Items.Sort(FieldOrderComparer.Instance);
            for (int i = 0; i < fields.Count; i++)
            {
                fields[i].FieldIndex = i;
            }

        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BeginUpdate()
        {
            // Nesting counter. Each BeginUpdate must be paired with EndUpdate so the count returns
            // to 0.
            zoomLevel++;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void EndUpdate()
        {
            zoomLevel--;
            // Raised on every EndUpdate, including inner ones of a nested pair.
            OnReportDefinitionChanged();
        }

        /// <summary>
        /// Gets an SVG image of the specified page.
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <returns>image of the specified page or null</returns>
        [CLSCompliant(false)]
        public GrapeCity.Documents.Svg.GcSvgDocument GetPageImageSvg( int pageIndex)
        {
            C1.Document.C1Page page = GetLoadedPage(pageIndex);
            // Only pages already generated can be drawn. Otherwise the result is null, not an
            // exception.
            if (page == null)
            {
                return null;
            }

            // 96 per inch is the SVG user unit. A page one inch wide in document units therefore
            // gives a 96-unit-wide SVG canvas.
            float hres = 96f;
            float vres = 96f;

            // The page's full size is converted from the document's measurement units to 96-dpi
            // units, so the canvas matches the page exactly.
            RectangleF rect = new RectangleF(0, 0, (float)Unit.Convert(page.FullWidth, page.Document.MeasurementUnits, hres), (float)Unit.Convert(page.FullHeight, page.Document.MeasurementUnits, vres));

            var gr = new GrapeCity.Documents.Svg.GcSvgGraphics(rect.Width, rect.Height);
            using (C1.Document.Util.C1ExportGraphics g = new C1.Document.Util.C1ExportGraphics(gr))
            {
                // Drawn from the origin with no clip and no highlighter. The Whiten attribute is
                // passed so the page draws as it does on a white background.
                page.Draw(
                    g,
                    Utils.ZeroPoint,
                    null,
                /* highlighter */ null,
                /* drawAttrs */ DrawAttrs.Whiten);
            }
            return gr.ToSvgDocument();
        }
 
        /// <summary>
        /// Sets the report's editing state to modified.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetDirty()
        {
            OnReportDefinitionChanged();
        }

        /// <summary>
        /// Sets the report definition using the specified report definition text.
        /// </summary>
        /// <remarks>To reset the report to its default state, pass <c>null</c> as the reportDefinition parameter value.
        /// If this is the report's main formatter, this method causes the document's
        /// <see cref="C1DocumentSource.PageCount">PageCount</see> to reset to 0 and make the document ungenerated. <seealso cref="FlexReport.ReportDefinition">ReportDefinition</seealso> property</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetReportDefinition(String reportDefinition, bool isDirty)
        {
            // A null or empty definition only resets the report to defaults. Dirty is still set
            // and the change event still raised below.
            if (String.IsNullOrEmpty(reportDefinition))
            {
                Clear();
            }
            else
            {
                // Clear() nulls passwordValue, so the password is kept across the reset and put
                // back before deserializing, so the new definition is read with the same password.
                string bp = passwordValue;
                Clear();
                passwordValue = bp;
                // Throws if the text is not well-formed XML. By then Clear() has already run, so
                // the previous definition is gone.
                XmlDocumentWrapperBase doc = LoadXmlFromString(reportDefinition);
                // Only the first child of the root is read. Relative paths inside it resolve
                // against this report's BasePath, else DefaultBasePath, else the current
                // directory.
                DeserializeReport(doc.Root.GetFirstChild(), GetActualBasePath(this), FormatVersion, null, null);
            }
            // Set after the load so the caller's flag is what stays in effect, whatever the reset
            // and deserialization left behind.
            Dirty = isDirty;
            OnReportDefinitionChanged();
        }

        /// <summary>
        /// Gets the loaded page.
        /// </summary>
        /// <param name="pageIndex">The page index.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override C1Page GetLoadedPage(int pageIndex)
        {
            // Takes the same lock as ResetState. The result is null both before generation and for
            // an index past the pages produced so far, which matters during async generation.
            lock (renderLock)
            {
                if (loadedPageSet == null || pageIndex >= loadedPageSet.Pages.Count)
                {
                    return null;
                }
                return loadedPageSet.Pages[pageIndex];
            }
        }

        /// <summary>
        /// Resets the current report.
        /// </summary>
        public void Clear()
        {
            fileNameValue = null;
            passwordValue = null;

            ResetState();
        }

        private void ResetState()
        {
            // Takes the same lock as GetLoadedPage, so a page lookup never sees half-cleared state
            // info.
            lock (renderLock)
            {
                paginatedPageSet.Reset();
                unpaginatedPageSet.Reset();
            }
            fields.ClearItems();
            sections.ClearItems();
            Parameters.ClearSilently();
            groups.ClearItems();
            dataSources.ClearItems();
            // After a reset the report always has exactly one data source, named "Main", and it is
            // the current one. Later code can rely on the collection never being empty.
            dataSources.ItemList.Add(new DataSource() { ParentReport = this, name = "Main" });
            dataSourceName = "Main";
            fontsCollection.ReleaseItems();
            layout.Reset();
            behaviorSettings.Reset();
            backgroundWatermark.Reset();
            overlayValue.Reset();
            rightToLeftOverride = null;
            reportInfo.Clear();
            exposeScriptObjectsValue = false;
            ignoreScriptErrorsValue = true;
            reportNameValue = null;
            maxPagesValue = 0;
            onOpenValue = null;
            onCloseValue = null;
            onNoDataValue = null;
            onPageValue = null;
            onErrorValue = null;
            globalScriptsValue = null;
            labelOffsetValue = 0;
            growShrinkMode = GrowShrinkModeEnum.C1Report;
            recordsPerPageValue = 0;
            fileNameValue = null;
            passwordValue = null;
            // Groups were cleared above, so this is always called with 0.
            sections.AddGroupSections(groups.Count);
            // PageCountChanged is raised only when a generated document is actually discarded, not
            // on every reset.
            if (PageCount != 0)
            {
                PageCount = 0;
                OnPageCountChanged();
            }
        }

        /// <summary>
        /// Loads a finished or ongoing report from a stream.
        /// </summary>
        /// <param name="stream">A stream object.</param>
        /// <param name="reportName">Name of the report to load.</param>
        /// <param name="converted">Indicates whether estate file has been converted.</param>
        /// <seealso cref="Load(XmlDocument, string, out bool)"/>
        /// <seealso cref="Load(XDocument, string, out bool)"/>
        /// <seealso cref="Load(string, string, out bool)"/>
        /// <seealso cref="Save(Stream, bool, bool, bool, FontEmbedType)"/>
        /// <seealso cref="GetReportList(Stream)"/>
        public void Load(Stream stream, String reportName, out bool converted)
        {
            // Loading while a generation is running is refused, so the definition cannot change
            // under the renderer.
            if (IsBusy)
            {
                throw new Exception(Strings.Busy);
            }
            // Entries from a previously loaded report would otherwise be mixed into this one and
            // written out again by Save with saveAll.
            if (customFieldsMap.Any())
            {
                customFieldsMap.Clear();
            }
            XmlDocumentWrapperBase doc = LoadXmlFromStream(stream);
            LoadReportDefinition(doc, reportName, out converted, true);
        }

        /// <summary>Loads a finished or ongoing report from a stream.
        /// </summary>
        /// <param name="stream">A stream object.</param>
        /// <param name="reportName">Name of the report to load.</param>
        /// <seealso cref="Load(XmlDocument, string)"/>
        /// <seealso cref="Load(XDocument, string)"/>
        /// <seealso cref="Load(string, string)"/>
        /// <seealso cref="Save(Stream, bool, bool, bool, FontEmbedType)"/>
        /// <seealso cref="GetReportList(Stream)"/>
        public void Load(Stream stream, String reportName)
        {
            Boolean dummy;
            Load(stream, reportName, out dummy);
        }

        /// <summary>
        /// Loads a finished or ongoing report from a file on the local filesystem.
        /// </summary>
        /// <param name="fileName">The name of the file to load.</param>
        /// <param name="reportName">Name of the report to load.</param>
        /// <param name="converted">Indicates whether estate file has been converted.</param>
        /// <seealso cref="Load(XmlDocument, string, out bool)"/>
        /// <seealso cref="Load(XDocument, string, out bool)"/>
        /// <seealso cref="Load(Stream, string, out bool)"/>
        /// <seealso cref="Save(string, bool, FontEmbedType)"/>
        /// <seealso cref="GetReportList(string)"/>
        public void Load(String fileName, String reportName, out bool converted)
        {
            if (IsBusy)
            {
                throw new Exception(Strings.Busy);
            }
            if (customFieldsMap.Any())
            {
                customFieldsMap.Clear();
            }
            XmlDocumentWrapperBase doc = LoadXmlFromFile(fileName);
            LoadReportDefinition(doc, reportName, out converted, true);
        }

        /// <summary>Loads a finished or ongoing report from a file on the local filesystem.
        /// </summary>
        /// <param name="fileName">The name of the file to load.</param>
        /// <param name="reportName">Name of the report to load.</param>
        /// <seealso cref="Load(XmlDocument, string)"/>
        /// <seealso cref="Load(XDocument, string)"/>
        /// <seealso cref="Load(Stream, string)"/>
        /// <seealso cref="Save(string, bool, FontEmbedType)"/>
        /// <seealso cref="GetReportList(string)"/>
        public void Load(String fileName, String reportName)
        {
            Boolean dummy;
            Load(fileName, reportName, out dummy);
        }

        /// <summary>Saves the report to a file.
        /// </summary>
        /// <param name="fileName">The name of the file to be saved.
        /// The report data sources are not embedded in the saved report. If report subreports are stored separately and they are not "MainReport"
        /// then explicit specification of data sources for subreport should be provided for correct loading of the report.
        /// The image objects (background, picture fields etc.) are not embedded.</param>
        /// <seealso cref="Save(String, bool, bool, bool, FontEmbedType)"/>
        /// <seealso cref="Load(String, String)"/>
        public void Save(string fileName)
        {
            Save(fileName, false, FontEmbedType.None);
        }

        /// <summary>Saves the report to a file.
        /// </summary>
        /// <param name="fileName">The name of the file to be saved.</param>
        /// <param name="embedAll">Embed all subreports and images as part of report.</param>
        /// <param name="embedFonts">Embed fonts (default is FontEmbedType.None).</param>
        /// <seealso cref="Save(String, bool, bool, bool, FontEmbedType)"/>
        /// <seealso cref="Load(String, String)"/>
        public void Save(string fileName, bool embedAll, FontEmbedType embedFonts = FontEmbedType.None)
        {
            // One flag drives both images and subreports, and saveAll is always false here.
            Save(fileName, embedAll, embedAll, false, embedFonts);
        }

        /// <summary>Saves the report to a file.
        /// </summary>
        /// <param name="fileName">The name of the file to be saved.</param>
        /// <param name="embedImages">Embed images as part of report.</param>
        /// <param name="embedSubReports">Embed sub reports as part of report.</param>
        /// <param name="saveAll">Save all content in one XML document.</param>
        /// <param name="embedFonts">Embed fonts (default is FontEmbedType.None).</param>
        /// <seealso cref="Load(String, String)"/>
        /// <seealso cref="Save(String, bool, FontEmbedType)"/>
        public void Save(string fileName, bool embedImages, bool embedSubReports, bool saveAll = false, FontEmbedType embedFonts = FontEmbedType.None)
        {
            // FileMode.Create truncates an existing file. FileShare.Read lets other readers open
            // it while it is written.
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                Save(fs, embedImages, embedSubReports, saveAll, embedFonts);
            }
        }

        /// <summary>
        /// Loads report from XmlDocument.
        /// </summary>
        /// <param name="doc">XmlDocument that contains the report to be loaded.</param>
        /// <param name="reportName">Name of the report to load.</param>
        /// <param name="converted">Indicates whether estate file has been converted.</param>
        /// <seealso cref="Load(Stream, String, out bool)"/>
        /// <seealso cref="Load(XDocument, string, out bool)"/>
        /// <seealso cref="Load(string, string, out bool)"/>
        /// <seealso cref="Save(Stream, bool, bool, bool, FontEmbedType)"/>
        /// <seealso cref="GetReportList(XmlDocument)"/>
        public void Load(XmlDocument doc, String reportName, out bool converted)
        {
            Load(doc, reportName, out converted, true);
        }

        /// <summary>
        /// Loads report from XmlDocument.
        /// </summary>
        /// <param name="doc">XmlDocument that contains the report to be loaded.</param>
        /// <param name="reportName">Name of the report to load.</param>
        /// <param name="converted">Indicates whether estate file has been converted.</param>
        /// <param name="loadAllReports">Indicates whether all subreports need to be preloaded.</param>
        /// <seealso cref="Load(Stream, String, out bool)"/>
        /// <seealso cref="Load(XDocument, string, out bool)"/>
        /// <seealso cref="Load(string, string, out bool)"/>
        /// <seealso cref="Save(Stream, bool, bool, bool, FontEmbedType)"/>
        /// <seealso cref="GetReportList(XmlDocument)"/>
        public void Load(XmlDocument doc, String reportName, out bool converted, bool loadAllReports)
        {
            if (customFieldsMap.Any())
            {
                customFieldsMap.Clear();
            }
            LoadReportDefinition(C1.Document.Serialization.XmlDocumentWrapper.FromXmlDocument(doc), reportName, out converted, loadAllReports);
        }

        /// <summary>Loads group of reports from XmlDocument.
        /// </summary>
        /// <param name="doc">XmlDocument that contains the report to be loaded.</param>
        /// <param name="reportName">Name of the report to load.</param>
        /// <seealso cref="Load(Stream, String)"/>
        /// <seealso cref="Load(XDocument, string)"/>
        /// <seealso cref="Load(string, string)"/>
        /// <seealso cref="Save(Stream, bool, bool, bool, FontEmbedType)"/>
        /// <seealso cref="GetReportList(XmlDocument)"/>
        public void Load(XmlDocument doc, String reportName)
        {
            Boolean dummy;
            Load(doc, reportName, out dummy);
        }

        /// <summary>
        /// Loads report from XDocument.
        /// </summary>
        /// <param name="doc">XDocument that contains the report to be loaded.</param>
        /// <param name="reportName">Name of the report to load.</param>
        /// <param name="converted">Indicates whether estate file has been converted.</param>
        /// <seealso cref="Load(Stream, string, out bool)"/>
        /// <seealso cref="Load(XmlDocument, string, out bool)"/>
        /// <seealso cref="Load(XDocument, string, out bool)"/>
        /// <seealso cref="Save(Stream, bool, bool, bool, FontEmbedType)"/>
        /// <seealso cref="GetReportList(XDocument)"/>
        public void Load(XDocument doc, String reportName, out bool converted)
        {
            if (customFieldsMap.Any())
            {
                customFieldsMap.Clear();
            }
            LoadReportDefinition(XDocumentWrapper.FromXDocument(doc), reportName, out converted, true);
        }

        /// <summary>
        /// Loads group of reports from XDocument.
        /// </summary>
        /// <param name="doc">XDocument that contains the report to be loaded.</param>
        /// <param name="reportName">Name of the report to load.</param>
        /// <seealso cref="Load(Stream, string)"/>
        /// <seealso cref="Load(XmlDocument, string, out bool)"/>
        /// <seealso cref="Save(Stream, bool, bool, bool, FontEmbedType)"/>
        /// <seealso cref="GetReportList(XDocument)"/>
        public void Load(XDocument doc, String reportName)
        {
            Boolean dummy;
            Load(doc, reportName, out dummy);
        }

        /// <summary>
        /// Save report to stream.
        /// This method could be used to embedd all elements (images and subreports) into main report.
        /// </summary>
        /// <param name="stream">stream used to save report</param>
        /// <param name="embedImages">Embed images as part of report.</param>
        /// <param name="embedSubReports">Embed sub reports as part of report.</param>
        /// <param name="saveAll">Save all content in one XML document.</param>
        /// <param name="embedFonts">Embed fonts based on FontEmbedType.</param>
        /// <seealso cref="Load(String, String)"/>
        /// <seealso cref="Save(String, bool, bool, bool, FontEmbedType)"/>
        /// <seealso cref="Load(XmlDocument, string, out bool)"/>
        /// <seealso cref="Load(XDocument, string, out bool)"/>
        /// <seealso cref="Load(string, string, out bool)"/>
        /// <seealso cref="Load(Stream, string, out bool)"/>
        /// <seealso cref="GetReportList(Stream)"/>
        public void Save(Stream stream, bool embedImages, bool embedSubReports, bool saveAll = false, FontEmbedType embedFonts = FontEmbedType.None)
        {
            // A null encoding makes XmlTextWriter use UTF-8, which matches the raw UTF-8 bytes
            // written below. Disposing the writer also closes the caller's stream.
            using (XmlTextWriter writer = new XmlTextWriter(stream, null))
            {
                writer.Formatting = Formatting.Indented;
                writer.IndentChar = ' ';
                writer.Indentation = 2;
                writer.WriteStartDocument();
                // The document shape is Reports, then FormatVersion, then one or more report
                // elements. GetReportList and Load read files of this shape.
                writer.WriteStartElement("Reports");
                writer.WriteStartElement("FormatVersion");
                writer.WriteString(FormatVersion.ToString());
                writer.WriteEndElement();
                // Flushes the writer's buffer so the XML written so far reaches the stream before
                // the raw bytes below. Without it the raw bytes would land ahead of the Reports
                // and FormatVersion elements.
                writer.Flush();
                if (saveAll)
                {
                    // In saveAll mode the output comes only from customFieldsMap after
                    // SerializeDefinition. The embed arguments and the regular serializer are not
                    // used on this path.
                    SerializeDefinition();
                    foreach (KeyValuePair<string, string> def in customFieldsMap)
                    {
                        // Raw UTF-8 bytes go straight to the base stream and bypass the
                        // XmlTextWriter. Each map value is therefore emitted unescaped, and the
                        // whole output is only well-formed if every value is already valid XML.
                        byte[] arr = Encoding.UTF8.GetBytes(def.Value);
                        // A CR LF pair (13, 10) before each value keeps every entry on its own
                        // line.
                        writer.BaseStream.Write(new byte[] { 13, 10 }, 0, 2/* eol*/);
                        writer.BaseStream.Write(arr, 0, arr.Length);
                    }
                }
                else
                {
                    Save(writer, embedImages, embedSubReports, embedFonts);
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Save report to xmlWriter.
        /// This method could not be used to embedd all elements (images and subreports) into main report.
        /// </summary>
        /// <param name="writer">XmlWriter used to save report</param>
        /// <seealso cref="Load(XmlDocument, string, out bool)"/>
        /// <seealso cref="Load(XDocument, string, out bool)"/>
        /// <seealso cref="Load(string, string, out bool)"/>
        /// <seealso cref="Load(Stream, string, out bool)"/>
        /// <seealso cref="Save(Stream, bool, bool, bool, FontEmbedType)"/>
        public void Save(XmlWriter writer)
        {
            // Resolves to the four-argument overload with nothing embedded and no fonts.
            Save(writer, false, false);
        }
        /// <summary>
        /// Save report to xmlWriter.
        /// This method could be used to embedd all elements (images and subreports) into main report.
        /// </summary>
        /// <param name="writer">XmlWriter used to save report</param>
        /// <param name="embed">Embed images and sub reports as part of report.</param>
        /// <param name="embedFonts">Embed fonts (default is FontEmbedType.None).</param>
        /// <seealso cref="Load(XmlDocument, string, out bool)"/>
        /// <seealso cref="Load(XDocument, string, out bool)"/>
        /// <seealso cref="Load(string, string, out bool)"/>
        /// <seealso cref="Load(Stream, string, out bool)"/>
        /// <seealso cref="Save(Stream, bool, bool, bool, FontEmbedType)"/>
        public void Save(XmlWriter writer, bool embed, FontEmbedType embedFonts = FontEmbedType.None)
        {
            Save(writer, embed, embed, embedFonts);
        }
        /// <summary>
        /// Save report to xmlWriter.
        /// This method could be used to embedd all elements (images or subreports) into main report.
        /// </summary>
        /// <param name="writer">XmlWriter used to save report</param>
        /// <param name="embedImages">Embed images as part of report.</param>
        /// <param name="embedSubReports">Embed sub reports as part of report.</param>
        /// <param name="embedFonts">Embed fonts (default is FontEmbedType.None).</param>
        /// <seealso cref="Load(XmlDocument, string, out bool)"/>
        /// <seealso cref="Load(XDocument, string, out bool)"/>
        /// <seealso cref="Load(string, string, out bool)"/>
        /// <seealso cref="Load(Stream, string, out bool)"/>
        /// <seealso cref="Save(Stream, bool, bool, bool, FontEmbedType)"/>
        public void Save(XmlWriter writer, bool embedImages, bool embedSubReports, FontEmbedType embedFonts = FontEmbedType.None)
        {
            // These settings stay on the shared serializer after the call. Every Save overload
            // that reaches here sets all of them, so no earlier call leaks into this one.
            m_serializer.EmbedFonts = embedFonts;
            m_serializer.EmbedImages = embedImages;
            m_serializer.EmbedSubReports = embedSubReports;
            // A null BasePath writes resource paths as they are held, not rebased.
            m_serializer.BasePath = null;
            m_serializer.Serialize(writer, this, "Report");
        }

        /// <summary>
        /// Copy report from the specified report.
        /// </summary>
        /// <param name="source">Source <see cref="FlexReport"/> to load from</param>
        public void CopyDefinitionFrom(FlexReport source)
        {
            // Starts from a full reset, so nothing of this report's old definition survives,
            // including the restored "Main" data source.
            Clear();
            this.fontsCollection.CopyFrom(source.fontsCollection);
            this.layout.AssignFrom(source.layout);
            this.behaviorSettings.AssignFrom(source.behaviorSettings);
            this.backgroundWatermark.AssignFrom(source.backgroundWatermark);
            this.overlayValue.AssignFrom(source.overlayValue);
            reportInfo.AssignFrom(source.reportInfo);

            this.maxPagesValue = source.maxPagesValue;
            this.reportNameValue = source.reportNameValue;
            this.onOpenValue = source.onOpenValue;
            this.onCloseValue = source.onCloseValue;
            this.onNoDataValue = source.onNoDataValue;
            this.onPageValue = source.onPageValue;
            this.onErrorValue = source.onErrorValue;
            this.globalScriptsValue = source.globalScriptsValue;
            this.dataSourceName = source.dataSourceName;
            // Scalar and reference fields are assigned directly from the source. The collections
            // below are rebuilt with CopyItemsFrom instead.
            tagValue = source.tagValue;

            this.labelOffsetValue = source.labelOffsetValue;
            growShrinkMode = source.growShrinkMode;
            this.networkCredentialValue = source.networkCredentialValue;
            this.recordsPerPageValue = source.recordsPerPageValue;
            this.cultureInfoValue = source.cultureInfoValue;
            this.fileNameValue = source.fileNameValue;
            this.passwordValue = source.passwordValue;
            this.rightToLeftOverride = source.rightToLeftOverride;

            Parameters.AssignFrom(source.Parameters);

            this.dataSources.CopyItemsFrom(source.dataSources);
            this.groups.CopyItemsFrom(source.groups);
            this.sections.CopyItemsFrom(source.sections);
            this.fields.CopyItemsFrom(source.fields);
            // Serializes the copied definition before raising the change event, so handlers see
            // the new state.
            SerializeDefinition();
            OnReportDefinitionChanged();
        }

        /// <summary>
        /// Evaluates expression in the current report context.
        /// </summary>
        /// <param name="expression">Expression to evaluate.</param>
        /// <returns>The result of expression.</returns>
        /// <remarks>
        /// While evaluating expression library user objects are accessible only if the report was loaded
        /// from the file or <see cref="SetReportDefinition">SetReportDefinition</see> has been called after
        /// <see cref="ParseStatement">ParseStatement</see>. If it is assumed that the report instance may be changed via replacing report
        /// definition <see cref="SetReportDefinition">SetReportDefinition</see> method must be used so script side objects will be recored
        /// in the report definition string.</remarks>
        /// <seealso cref="ParseExpression">ParseExpression</seealso>
        /// <seealso cref="ParseStatement(string)">ParseStatement</seealso>
        /// <seealso cref="ParseStatement(string, string, bool)">ParseStatement</seealso>
        /// <seealso cref="ParseGlobalScript">ParseGlobalScript</seealso>
        /// <seealso cref="GetGlobalSubs">GetGlobalSubs</seealso>
        /// <seealso cref="GetGlobalFunctions">GetGlobalFunctions</seealso>
        public object Evaluate(String expression)
        {
            object ret;
            // The expression text is passed twice, as the source and as its name.
            scriptContext.Evaluate(expression, expression, out ret);
            return ret;
        }

        /// <summary>
        /// Evaluates expression in the current report context.
        /// </summary>
        /// <param name="expression">Expression to evaluate.</param>
        /// <param name="context">An <see cref="IReportScriptContext"/> object used to provide the context.</param>
        /// <returns>The result of expression.</returns>
        /// <remarks>
        /// While evaluating expression library user objects are accessible only if the report was loaded
        /// from the file or <see cref="SetReportDefinition">SetReportDefinition</see> has been called after
        /// <see cref="ParseStatement">ParseStatement</see>. If it is assumed that the report instance may be changed via replacing report
        /// definition <see cref="SetReportDefinition">SetReportDefinition</see> method must be used so script side objects will be recored
        /// in the report definition string.</remarks>
        /// <seealso cref="ParseExpression">ParseExpression</seealso>
        /// <seealso cref="ParseStatement(string)">ParseStatement</seealso>
        /// <seealso cref="ParseStatement(string, string, bool)">ParseStatement</seealso>
        /// <seealso cref="ParseGlobalScript">ParseGlobalScript</seealso>
        /// <seealso cref="GetGlobalSubs">GetGlobalSubs</seealso>
        /// <seealso cref="GetGlobalFunctions">GetGlobalFunctions</seealso>
        public object Evaluate(String expression, IReportScriptContext context)
        {
            // The caller's context is combined with the report's own, so names from both are
            // visible to the expression.
            CompositeScriptContext ctx = new CompositeScriptContext(scriptContext, context);
            object ret;
            ctx.Evaluate(expression, expression, out ret);
            return ret;
        }

        /// <summary>
        /// Executes a statement in the scope of the current report.
        /// </summary>
        /// <param name="statement">The script to execute.</param>
        /// <remarks>
        /// <para>Executes a script fragment in the scope of the current report.</para>
        /// <para>Global variables and functions should not be declared in the scope of the <see cref="FlexReport"/> class
        /// and can not be loaded in the report template via the <c>ParseStatement()</c> method.</para>
        /// <para>While executing any statements library user objects are accessible only if the report was loaded from
        /// the file or <c>SetReportDefinition</c> method has been called after <c>ParseStatement</c>. If it is
        /// assumed that the report instance may be changed via replacing report definition <c>SetReportDefinition</c>
        /// method must be used so that script side objects will be recored in the report definition string.</para>
        /// </remarks>
        public void Execute(String statement)
        {
            // Runs under the user-script name in the report's own context. Errors propagate to the
            // caller.
            scriptContext.Execute(statement, c_ScriptNameUserScript, true);
        }

        /// <summary>
        /// Executes a statement in the scope of the current report.
        /// </summary>
        /// <param name="statement">The script to execute.</param>
        /// <param name="context">An <see cref="IReportScriptContext"/> object used to provide the report context.</param>
        /// <remarks>
        /// <para>Executes a script fragment in the scope of the current report.</para>
        /// <para>Global variables and functions should not be declared in the scope of the <see cref="FlexReport"/> class
        /// and can not be loaded in the report template via the <c>ParseStatement()</c> method.</para>
        /// <para>While executing any statements library user objects are accessible only if the report was loaded from
        /// the file or <c>SetReportDefinition</c> method has been called after <c>ParseStatement</c>. If it is
        /// assumed that the report instance may be changed via replacing report definition <c>SetReportDefinition</c>
        /// method must be used so that script side objects will be recored in the report definition string.</para>
        /// </remarks>
        public void Execute(String statement, IReportScriptContext context)
        {
            CompositeScriptContext ctx = new CompositeScriptContext(scriptContext, context);
            ctx.Execute(statement, c_ScriptNameUserScript, true);
        }

        /// <summary>
        /// Parses expression and returns <c>null</c> if expression is valid.
        /// </summary>
        /// <param name="expression">Expression to verify.</param>
        /// <returns>Exception occurred during parsing or null.</returns>
        /// <example>
        /// <code>
        /// FlexReport report = new FlexReport();
        /// System.Exception ex = report.ParseExpression("1+");
        /// if (ex != null)
        ///     MessageBox.Show("Error is: " + ex.Message);
        /// else
        ///     MessageBox.Show("Successfully parsed!");
        /// </code>
        /// </example>
        public Exception ParseExpression(String expression)
        {
            try
            {
                // Any exception, not only syntax errors, is returned instead of thrown. A null
                // result means the text parsed.
                scriptContext.Parse(expression);
                return null;
            }
            catch (Exception x)
            {
                return x;
            }
        }

        /// <summary>
        /// Parses a script and returns <c>null</c> if script is valid.
        /// </summary>
        /// <param name="statement">Script code to verify.</param>
        /// <returns>Exception occurred during parsing or null.</returns>
        /// <seealso cref="ParseStatement(string, string, bool)"/>
        /// <seealso cref="ParseGlobalScript"/>
        /// <example>
        /// <code>
        /// FlexReport report = new FlexReport();
        /// System.Exception ex = report.ParseStatement("return !");
        /// if (ex != null)
        ///     MessageBox.Show("Error is: " + ex.Message);
        /// else
        ///     MessageBox.Show("Successfully parsed!");
        /// </code>
        /// </example>
        public Exception ParseStatement(String statement)
        {
            try
            {
                scriptContext.ParseStatement(new Script(statement, c_ScriptNameUserScript, false));
                return null;
            }
            catch (Exception x)
            {
                return x;
            }
        }

        /// <summary>
        /// Parses a script and returns <c>null</c> if script is valid.
        /// </summary>
        /// <param name="statement">Script body to verify.</param>
        /// <param name="name">Name of script to verify.</param>
        /// <param name="isGlobal">Indicates whether this script should be added to global script collection</param>
        /// <returns>Exception occurred during parsing or null.</returns>
        /// <seealso cref="ParseStatement(string)"/>
        /// <seealso cref="ParseGlobalScript"/>
        /// <example>
        /// <code>
        /// FlexReport report = new FlexReport();
        /// System.Exception ex = report.ParseStatement("return !", "Script", false);
        /// if (ex != null)
        ///     MessageBox.Show("Error is: " + ex.Message);
        /// else
        ///     MessageBox.Show("Successfully parsed!");
        /// </code>
        /// </example>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Exception ParseStatement(String statement, String name, bool isGlobal)
        {
            try
            {
                scriptContext.ParseStatement(new Script(statement, name, isGlobal));
                if (isGlobal)
                {
                    // Marks the global scripts as needing a reparse. ParseGlobalScript clears the
                    // flag again only once that reparse succeeds.
                    autoPaginate = true;
                }
            }
            catch (Exception x)
            {
                return x;
            }
            return null;
        }

        /// <summary>
        /// Parses script written in Global tab of designer.
        /// We may need this method because designer has to be able to get list of globally visible funcions.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ParseGlobalScript()
        {
            // Reparses only when the flag is set and the stored text is non-empty.
            if (autoPaginate)
            {
                if (!String.IsNullOrEmpty(globalScriptsValue))
                {
                    try
                    {
                        scriptContext.ParseStatement(new Script(globalScriptsValue, c_ScriptNameGlobalScripts, true));
                        // The flag clears only on success. A parse error is swallowed and leaves
                        // the flag set, so the next call retries.
                        autoPaginate = false;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Returns list of global subs defined in global form of report.
        /// To execute specific sub you may use <see cref="FlexReport.Execute(String)">Execute</see> method.
        /// </summary>
        /// <returns>Array of sub names.</returns>
        /// <seealso cref="GetGlobalFunctions">GetGlobalFunctions</seealso>
        /// <seealso cref="Execute(string)">Execute</seealso>
        /// <seealso cref="Evaluate(string)">Evaluate</seealso>
        /// <seealso cref="ParseExpression">ParseExpression</seealso>
        /// <seealso cref="ParseStatement(string)">ParseStatement</seealso>
        /// <seealso cref="ParseStatement(string, string, bool)">ParseStatement</seealso>
        /// <seealso cref="ParseGlobalScript">ParseGlobalScript</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public String[] GetGlobalSubs()
        {
            // Reparses first so the returned names reflect the latest global script text.
            ParseGlobalScript();
            return scriptEngine.GetSubs(true);
        }

        /// <summary>
        /// Returns list of global functions defined in global form of report.
        /// To evaluate specific function you may use <see cref="FlexReport.Evaluate(String)">Evaluate</see> method.
        /// </summary>
        /// <returns>Array of function names.</returns>
        /// <seealso cref="Execute(string)">Execute</seealso>
        /// <seealso cref="Evaluate(string)">Evaluate</seealso>
        /// <seealso cref="ParseExpression">ParseExpression</seealso>
        /// <seealso cref="ParseStatement(string)">ParseStatement</seealso>
        /// <seealso cref="ParseStatement(string, string, bool)">ParseStatement</seealso>
        /// <seealso cref="GetGlobalSubs">GetGlobalSubs</seealso>
        /// <seealso cref="ParseGlobalScript">ParseGlobalScript</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public String[] GetGlobalFunctions()
        {
            ParseGlobalScript();
            return scriptEngine.GetFunctions(true);
        }

        /// <summary>
        /// Returns value as a string using default formatting.
        /// </summary>
        /// <param name="value">The value represented as string or string representation of the value otherwise.</param>
        /// <returns>Result of formatting.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public String ValueToString(Object value)
        {
            return scriptContext.ValueToString(value);
        }

        /// <summary>
        /// Renders the document from the report definition.
        /// </summary>
        public void Render()
        {
            Generate();
        }

        /// <summary>
        /// Renders the document from the report definition asynchronously while reporting about the actions progress.<br/>
        /// Partial generated pages with the progress value equal to 1 can be previewed after the<br/>
        /// <see cref="AsyncActionProgressAvailable">AsyncActionProgressAvailable</see> event has been fired.
        /// </summary>
        /// <returns>The asynchronous operation control interface.</returns>
        public C1.Document.IAsyncActionWithProgress<double> RenderAsyncEx()
        {
            return GenerateAsyncEx();
        }

        /// <summary>
        /// Renders the document from the report definition asynchronously while reporting about the actions progress.
        /// </summary>
        /// <returns>The task executing the asynchronous operation.</returns>
        public Task RenderAsync()
        {
            return GenerateAsync();
        }

        /// <summary>
        /// Renders the document from the report definition as an <see cref="ExportFilter">export filter.</see>
        /// </summary>
        /// <param name="filter">An <see cref="ExportFilter">export filter</see> to put report data to.</param>
        public void RenderToFilter(ExportFilter filter)
        {
            Export(filter);
        }

        /// <summary>
        /// Renders the document from the report definition as an <see cref="ExportFilter">export filter</see> asynchronously while reporting about the actions progress.<br/>
        /// Partial generated pages with the progress value equal to 1 can be previewed after the 
        /// <see cref="AsyncActionProgressAvailable">AsyncActionProgressAvailable</see> event has been fired.
        /// </summary>
        /// <param name="filter">An <see cref="ExportFilter">export filter</see> to put report data to.</param>
        /// <returns>The asynchronous operation control interface.</returns>
        public C1.Document.IAsyncActionWithProgress<double> RenderToFilterAsyncEx(ExportFilter filter)
        {
            return ExportAsyncEx(filter);
        }

        /// <summary>
        /// Renders the document from the report definition as an <see cref="ExportFilter">export filter</see> asynchronously while reporting about the actions progress.
        /// </summary>
        /// <param name="filter">An <see cref="ExportFilter">export filter</see> to put report data to.</param>
        /// <returns>The task executing the asynchronous operation.</returns>
        public Task RenderToFilterAsync(ExportFilter filter)
        {
            return ExportAsync(filter);
        }


        #endregion

        #region Db Connection implementation
        /// <summary>
        /// Registers a data provider factory for the specified invariant name.
        /// </summary>
        /// <param name="providerInvariantName">the support of invariant name value</param>
        /// <param name="factoryTypeAssemblyQualifiedName">the full name corresponding invariant name value</param>
        public static void RegisterFactory(String providerInvariantName, String factoryTypeAssemblyQualifiedName)
        {
            // Process-wide and shared by every report. A second registration for the same
            // invariant name replaces the first.
            DbLink.m_serviceFactories[providerInvariantName] = factoryTypeAssemblyQualifiedName;
        }
        #endregion

        #region static properties and methods
        /// <summary>
        /// Document version.
        /// </summary>
        public static C1FormatVersion FormatVersion
        {
            get { return DefaultFormatVersion; }
        }
        /// <summary>
        /// Get actual version of Report in <see cref="C1.Document.Serialization.XmlNodeWrapperBase"/> format.
        /// </summary>
        public static XmlNodeWrapperBase VersionNode
        {
            get { return xmlWrapperFactory; }
        }
        /// <summary>
        /// The default right to left.
        /// </summary>
        public static bool DefaultRightToLeft
        {
            // Static, so it applies to every FlexReport in the process.
            get { return isInitialized; }
            set { isInitialized = value; }
        }
        /// <summary>
        /// Gets or sets the base path for data sources and external resources in all generated reports not having the <see cref="FlexReport.BasePath"/> specified otherwise.
        /// </summary>
        public static String DefaultBasePath
        {
            get
            {
                // Static and shared by all reports. GetActualBasePath falls back to it when a
                // report has no BasePath of its own.
                return cachedLicenseKey;
            }
            set
            {
                cachedLicenseKey = value;
            }
        }

        /// <summary>
        /// Gets the base path where relative paths to images or connection string can be taken from
        /// </summary>
        /// <param name="report">Current report where BasePath can be set</param>
        /// <returns>
        /// BasePath of <see cref="FlexReport"/>. If BasepParth not specified, DefaultBasePath of FlexReport is returned
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string GetActualBasePath(FlexReport report)
        {
            // A null report is allowed and skips straight to the fallbacks.
            if (report is object && !string.IsNullOrEmpty(report.BasePath))
            {
                return report.BasePath;
            }
            if (!string.IsNullOrEmpty(DefaultBasePath))
            {
                return DefaultBasePath;
            }
            // The last fallback depends on the process's current directory at the time of the
            // call, which can change while the program runs.
            return Environment.CurrentDirectory;
        }


        /// <summary>
        /// Gets a list of the reports contained in the specified file.
        /// </summary>
        /// <param name="fileName">The file name of the report.</param>
        /// <returns>List of report names found in the file.</returns>
        /// <seealso cref="Load(string, string)">Load</seealso>
        /// <seealso cref="Load(string, string, out bool)">Load</seealso>
        public static string[] GetReportList(string fileName)
        {
            return GetReportList(LoadXmlFromFile(fileName));
        }
        /// <summary>
        /// Gets a list of the reports contained in the specified stream.
        /// </summary>
        /// <param name="stream">The stream to read.</param>
        /// <returns>List of report names found in the stream.</returns>
        /// <seealso cref="Load(Stream, string)">Load</seealso>
        /// <seealso cref="Load(Stream, string, out bool)">Load</seealso>
        public static string[] GetReportList(Stream stream)
        {
            return GetReportList(LoadXmlFromStream(stream));
        }
        /// <summary>
        /// Gets a list of the reports contained in the specified <see cref="XmlDocument"/>.
        /// </summary>
        /// <param name="doc">The XML document to process.</param>
        /// <returns>List of report names found in the XML document.</returns>
        /// <seealso cref="XmlDocument">XmlDocument</seealso>
        /// <seealso cref="Load(XmlDocument, string)">Load</seealso>
        /// <seealso cref="Load(XmlDocument, string, out bool)">Load</seealso>
        /// <seealso cref="Load(XmlDocument, string, out bool, bool)">Load</seealso>
        public static string[] GetReportList(XmlDocument doc)
        {
            return GetReportList(XmlDocumentWrapper.FromXmlDocument(doc));
        }
        /// <summary>
        /// Gets a list of the reports contained in the specified <see cref="XDocument"/>.
        /// </summary>
        /// <param name="doc">The XDocument to process.</param>
        /// <returns>List of report names found in the XDocument.</returns>
        /// <seealso cref="Load(XDocument, string)">Load</seealso>
        /// <seealso cref="Load(XDocument, string, out bool)">Load</seealso>
        public static string[] GetReportList(XDocument doc)
        {
            return GetReportList(XDocumentWrapper.FromXDocument(doc));
        }

        #endregion

        #region events
        /// <summary>
        /// Occurs when the <see cref="RenderAsync">RenderAsync</see> method has completed.
        /// </summary>
        [C1Description("C1FlexReport.RenderCompleted", "Occurs when the RenderAsync method has completed.")]
        [Obsolete("Use GenerateCompleted instead")]
        public event EventHandler<AsyncCompletedEventArgs> RenderCompleted
        {
            add
            {
                // Forwards to GenerateCompleted, so a handler added here fires and is removed
                // exactly as if added there.
                GenerateCompleted += value;
            }
            remove
            {
                GenerateCompleted -= value;
            }
        }

        /// <summary>
        /// Occurs when the <see cref="ReportDefinition"/> property has changed.
        /// </summary>
        [C1Description("C1FlexReport.ReportDefinitionChanged", "Occurs when the current report definition changes.")]
        public event EventHandler ReportDefinitionChanged;

        /// <summary>
        /// Occurs when the report starts rendering, before it opens the datasources and checks parameters.
        /// </summary>
        [C1Description("C1FlexReport.StartReport", "Occurs when the report starts rendering, before it opens the datasources and checks parameters.")]
        public event EventHandler StartReport;
        /// <summary>
        /// Occurs when the report finishes rendering.
        /// </summary>
        [C1Description("C1FlexReport.EndReport", "Occurs when the report finishes rendering.")]
        public event EventHandler EndReport;
        /// <summary>
        /// Occurs when an error occurs while rendering a report.
        /// Use this event handler to log or ignore various errors.
        /// Use the <see cref="ReportErrorEventHandler">ReportErrorEventHandler</see> class with this event type.
        /// You can display your own error messages by equating the Message property with some value. Set the Reaction
        /// property to change the report's reaction to the error.
        /// </summary>
        [C1Description("C1FlexReport.ReportError", "Occurs when an error occurs while rendering a report.")]
        public event ReportErrorEventHandler ReportError;

        /// <summary>
        /// Occurs when an unknown object is found in the report's script or expression.
        /// This event allows the user to provide values for unknown objects (functions and fields).
        /// </summary>
        [C1Description("C1FlexReport.GetScriptObject", "Occurs when an unknown object is found in the report's script or expression.")]
        public event ReportGetScriptObjectEventHandler GetScriptObject;

        /// <summary>
        /// Occurs when the report starts rendering and the main report data source is empty.
        /// </summary>
        [C1Description("C1FlexReport.NoData", "Occurs when the report starts rendering and the main report data source is empty.")]
        public event EventHandler NoData;

        /// <summary>
        /// Occurs before each section is formatted.
        /// You can set the Cancel property to suppress formatting of the current section and proceed to the next one.
        /// Similar to the format event.
        /// </summary>
        [C1Description("C1FlexReport.StartSection", "Occurs before each section is formatted.")]
        public event ReportEventHandler StartSection;

        /// <summary>
        /// Occurs before each section is printed (after it has been formatted.)
        /// Set the Cancel property to the current ReportEventArgs object to exclude the printed section from the document.
        /// Similar to the print event.
        /// </summary>
        [C1Description("C1FlexReport.PrintSection", "Occurs before each Section is printed (after it has been formatted.)")]
        public event ReportEventHandler PrintSection;

        /// <summary>
        /// Occurs when a new page starts rendering.
        /// This event occurs once for each printed page.
        /// Similar to the reportStart event.
        /// </summary>
        [C1Description("C1FlexReport.StartPage", "Occurs when a new page starts rendering.")]
        public event ReportEventHandler StartPage;

        /// <summary>
        /// Occurs when a page finishes rendering.
        /// This event occurs once for each printed page.
        /// Use this event to draw watermarks and overlays.
        /// Similar to the reportEnd event.
        /// </summary>
        [C1Description("C1FlexReport.EndPage", "Occurs when a page finishes rendering.")]
        public event ReportEventHandler EndPage;

        #endregion // events

        #region report writing

        #region Serialization

        void IC1Serializable.Serialize(C1WriterBase writer)
        {
            // The property table is written before the rest of the report content. Deserialize
            // reads with the same table.
            GetPropsTable().Serialize(writer, this);

            Write(writer);
        }


        void IC1Serializable.Deserialize(C1ReaderBase reader)
        {
            // Cleared first so the deserialized sections and data sources replace the current ones
            // instead of being appended to them.
            sections.ClearItems();
            dataSources.ClearItems();

            GetPropsTable().Deserialize(reader, this);
        }

        void IC1Serializable.ReadProp(C1ReaderBase reader)
        {
            ReadProp(reader);
        }
        #endregion // serialization

        #region Field Factory Methods

        /// <summary>
        /// Create new instance of custom <see cref="FieldBase"/> that instantiated from custom assemblies
        /// </summary>
        /// <param name="fieldNode"><see cref="XmlNodeWrapperBase"/> with serialized state of field to create</param>
        /// <param name="typeName">The type name of <see cref="FieldBase"/> to create.</param>
        /// <returns><see cref="FieldBase"/> instantiated object</returns>
        public virtual FieldBase CreateField(XmlNodeWrapperBase fieldNode, String typeName)
        {
            // A name with no dot is taken as a short name in the FlexReport namespace, so a
            // derived report class in another namespace does not change where it is looked up.
            // Any dot makes it count as a full name.
            if (!typeName.Contains("."))
            {
                typeName = typeof(FlexReport).Namespace + "." + typeName;
            }
            // Type.GetType with a non-assembly-qualified name only searches the calling assembly
            // and the core library. Returns null when found but not a FieldBase; throws when the
            // type is not found at all.
            return Activator.CreateInstance(Type.GetType(typeName)) as FieldBase;
        }

        private Field CreateStandardField(XmlNodeWrapperBase fieldNode, string version)
        {
            Field field = CreateField(fieldNode, "Field") as Field;
            field.ParentReport = this;
            field.Import(fieldNode);
            VersionChecker version1 = VersionChecker.Parse(version);
            // Definitions with no parseable version, or one older than versionChecker, get a fixed
            // line spacing of 100. This runs after Import so it overrides any imported value.
            if (version1 == null || VersionChecker.Compare2(version1, versionChecker) < 0)
            {
                field.LineSpacing = 100;
            }
            return field;
        }

        private FieldBase CreateChartField(XmlNodeWrapperBase fieldNode, string version)
        {
            FieldBase field = CreateField(fieldNode, "ChartField");
            field.ParentReport = this;
            field.Import(fieldNode);
            return field;
        }

        private BarCodeField CreateBarCodeField(XmlNodeWrapperBase fieldNode)
        {
            BarCodeField field = new BarCodeField();
            field.ParentReport = this;
            field.Import(fieldNode);
            return field;
        }

        private TextField CreateTextField(XmlNodeWrapperBase fieldNode)
        {
            TextField field = new TextField();
            field.ParentReport = this;
            field.Import(fieldNode);
            return field;
        }

        private static bool TrySetProperty(object obj, PropertyInfo pi, string value)
        {
            object o = null;
            if (pi.PropertyType == typeof(bool))
            {
                int i;
                // Booleans are read as integers, any non-zero being true. This matches the
                // "-1"/"0" written by WriteProperties, while text such as "true" fails and leaves
                // the property unchanged.
                if (!int.TryParse(value, out i)) return false;
                o = i != 0;
            }
            else if (pi.PropertyType == typeof(Color))
            {
                Color c;
                if (!LegacyUtils.TryReadColor(value, out c)) return false;
                o = c;
            }
            else
            {
                TypeConverter tc = TypeDescriptor.GetConverter(pi.PropertyType);
                // Every conversion or setter failure returns false instead of throwing, so one bad
                // element does not stop the rest of the properties from loading.
                if (tc == null) return false;
                try
                {
                    if (!tc.CanConvertFrom(typeof(string))) return false;
                    // Invariant culture matches ConvertToInvariantString in WriteProperties, so
                    // numbers and dates survive a round trip between machines with different
                    // locales.
                    o = tc.ConvertFromInvariantString(value);
                }
                catch { return false; }
            }
            try
            {
                pi.SetValue(obj, o, null);
                return true;
            }
            catch { }
            return false;
        }

        internal static void WriteProperties(object obj, XmlWriter writer)
        {
            // DeclaredOnly limits this to properties declared on the runtime type itself.
            // Inherited properties are neither written here nor read by ReadProperties.
            foreach (PropertyInfo pi in obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (!pi.CanRead || !pi.CanWrite) continue;
                // These filters must match ReadProperties exactly. Otherwise a written element is
                // never read back, or a read one is never written.
                if (!pi.PropertyType.IsSerializable) continue;

                // don't serialize DesignerSerializationVisibility.Hidden properties
                object[] attrs = pi.GetCustomAttributes(typeof(DesignerSerializationVisibilityAttribute), false);
                if (attrs.Length > 0 && (attrs[0] as DesignerSerializationVisibilityAttribute).Visibility == DesignerSerializationVisibility.Hidden)
                {
                    continue;
                }

                object o = pi.GetValue(obj, null);
                if (o == null) continue;

                // only serialize non-default values
                object def = null;
                attrs = pi.GetCustomAttributes(typeof(DefaultValueAttribute), false);
                if (attrs.Length > 0)
                {
                    def = (attrs[0] as DefaultValueAttribute).Value;
                }
                else
                {
                    // try method ShouldSerializeFoo
                    MethodInfo mi = obj.GetType().GetMethod("ShouldSerialize" + pi.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null);
                    // A ShouldSerialize method is only consulted when there is no DefaultValue
                    // attribute. When it returns false the property is skipped.
                    if (mi != null && !(bool)mi.Invoke(obj, null)) continue;
                }
                if (o.Equals(def)) continue;
                // An empty string with no declared default is treated as unset and written
                // nowhere.
                if (o.Equals(string.Empty) && def == null) continue;

                if (o is bool)
                {
                    // -1 for true keeps the legacy encoding, which TrySetProperty accepts because
                    // any non-zero integer reads as true.
                    writer.WriteElementString(pi.Name, (bool)o ? "-1" : "0");
                }
                else if (pi.PropertyType.IsEnum)
                {
                    // Only int- and short-based enums are written. Enums with any other underlying
                    // type produce no element and so keep their default on load.
                    if (pi.PropertyType.GetEnumUnderlyingType() == typeof(int)) writer.WriteElementString(pi.Name, ((int)o).ToString(CultureInfo.InvariantCulture));
                    if (pi.PropertyType.GetEnumUnderlyingType() == typeof(short)) writer.WriteElementString(pi.Name, ((short)o).ToString(CultureInfo.InvariantCulture));
                }
                else if (o is Color)
                {
                    Color color = (Color)o;
                    // A colour default given as a name is compared by its ARGB channels, so e.g. a
                    // value equal to the named default's channels is not written even though
                    // Equals on the Color differs.
                    if (def is string)
                    {
                        Color defColor = Color.FromName((string)def);
                        if (color.R == defColor.R && color.G == defColor.G && color.B == defColor.B && color.A == defColor.A) continue;
                    }
                    writer.WriteElementString(pi.Name, color.ToString());
                }
                else
                {
                    TypeConverter tc = TypeDescriptor.GetConverter(o.GetType());
                    writer.WriteElementString(pi.Name, tc.ConvertToInvariantString(o));
                }
            }
        }

        internal static void ReadProperties(object obj, XmlNodeWrapperBase reader)
        {
            foreach (PropertyInfo pi in obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (!pi.CanRead || !pi.CanWrite) continue;
                if (!pi.PropertyType.IsSerializable) continue;

                // don't serialize DesignerSerializationVisibility.Hidden properties
                object[] attrs = pi.GetCustomAttributes(typeof(DesignerSerializationVisibilityAttribute), false);
                if (attrs.Length > 0 && (attrs[0] as DesignerSerializationVisibilityAttribute).Visibility == DesignerSerializationVisibility.Hidden)
                {
                    continue;
                }

                // Only the first child element with the property's name is used. A missing element
                // leaves the property at its current value.
                IList<XmlNodeWrapperBase> ll = reader.SelectNodes(pi.Name);
                if (ll == null || ll.Count == 0)
                {
                    continue;
                }
                // The result is ignored, so a value that cannot be converted is skipped silently.
                TrySetProperty(obj, pi, ll[0].GetInnerText());
            }
        }
        private Assembly LoadCustomFieldAssembly(string library)
        {
            // Returns null instead of throwing when the assembly cannot be found, so the check
            // below turns that into an exception naming the library.
            Assembly assembly = Assembly.LoadWithPartialName(library);
            if (assembly == null)
            {
                throw new Exception(string.Format(Strings.FailedToLoadCustomFieldAssembly, library));
            }
            return assembly;
        }
        #endregion

        Section IReportHost.FooterSection
        {
            // The footer comes from this report's own sections collection.
            get { return sections.Footer; }
        }

        DataScope IReportHost.HostDataScope
        {
            get { return reportDataScope; }
        }
        #endregion
    }
}
