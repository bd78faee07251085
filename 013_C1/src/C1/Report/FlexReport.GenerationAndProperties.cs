/*
 * Validates report parameters, renders the report into page sets, drives exports and loads report
 * definitions from XML, and it also holds the public property surface of FlexReport.
 * InternalValidateParameters puts each parameter's FindDependents results ahead of it, then fills
 * AllowedValues and DisplayText and collects errors. InternalGenerate renders into
 * paginatedPageSet or unpaginatedPageSet under renderLock, and the Document getter reads that set.
 * InternalExport reuses that set, or renders a temporary one while its IsNew flag is still true.
 * Definitions load in a versioned format through DeserializeReport or a legacy one through
 * ImportReport; customFieldsMap holds each report's XML as a string, which lets Load switch
 * reports. Most setters return early on an equal value and otherwise call
 * OnReportDefinitionChanged.
 */
using C1.Document;
using C1.Document.Export;
using C1.Document.Serialization;
using C1.Report.ScriptEngine;
using C1.Report.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace C1.Report
{
    public partial class FlexReport : C1.Document.C1DocumentSource, C1.Document.Serialization.IC1Serializable
    {
        /// <summary>
        /// Turns a parameter value into display text using ScriptContext.Culture. DateTime
        /// parameters use the "G" general date/time pattern, Date parameters use the "d" short date
        /// pattern, and every other type uses the default conversion. When checkNull is true, a
        /// value that Utils.IsNull accepts becomes Strings.Null and is not formatted.
        /// </summary>
        private string FormatValue(object value, ParameterType type, bool checkNull)
        {
            if (checkNull && C1.Document.Utils.IsNull(value))
            {
                return C1.Document.Strings.Null;
            }
            if (type == ParameterType.DateTime)
            {
                return ScriptEngineContext.ValueToString(value, ScriptContext.Culture, "G");
            }
            else if (type == ParameterType.Date)
            {
                return ScriptEngineContext.ValueToString(value, ScriptContext.Culture, "d");
            }
            return ScriptEngineContext.ValueToString(value, ScriptContext.Culture);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalValidateParameters(System.Collections.Generic.List<C1.Document.ParameterValidationError> errors, IExecutionContext context)
        {
            // Builds the processing order so that each parameter's FindDependents results come
            // before it. By the time a parameter is checked, errors for those parents are already
            // in the errors list.
            List<ReportParameter> parameters = new List<ReportParameter>();
            foreach (ReportParameter reportParameter in Parameters)
            {
                // get parent params first
                foreach (ReportParameter parentParam in reportParameter.FindDependents())
                {
                    // The IndexOf check only removes duplicate parents. The parameter itself is
                    // appended without a check, so one that is both a parent of an earlier entry
                    // and a member of Parameters is visited more than once.
                    if (parameters.IndexOf(parentParam) == -1)
                        parameters.Add(parentParam);
                }

                parameters.Add(reportParameter);
            }

            foreach (ReportParameter reportParameter in parameters)
            {
                // Each parameter is handled inside its own try block. An exception fails only that
                // parameter, and the catch below turns it into a validation error.
                try
                {
                    // Reset first, so every path that adds an error or leaves early ends with
                    // empty DisplayText unless a branch sets it.
                    reportParameter.DisplayText = string.Empty;

                    // This is non-null only when the value is an array, which is the multi-valued
                    // case. Single values and null values leave it null.
                    Array reportParameterValue = reportParameter.Value as Array;

                    bool isErrorOccuredWhileEvaluatingParentParams = false;
                    List<ReportParameter> parentReportParameters = reportParameter.FindDependents();
                    if (parentReportParameters.Count > 0)
                    {
                        foreach (ReportParameter parentReportParameter in parentReportParameters)
                        {
                            // Any error already recorded for a parent marks the parent as failed,
                            // including errors added earlier in this same loop.
                            if (errors.FirstOrDefault(pve => pve.Parameter == parentReportParameter) != null)
                            {
                                isErrorOccuredWhileEvaluatingParentParams = true;
                                break;
                            }
                        }
                    }

                    if (isErrorOccuredWhileEvaluatingParentParams)
                    {
                        // When a parent failed, the allowed-values definition is not evaluated.
                        // With no definition, AllowedValues becomes null. Otherwise it becomes an
                        // empty but non-null set, so the allowed-values branch below still runs
                        // against it.
                        if (reportParameter.AllowedValuesDefinition.Empty)
                        {
                            reportParameter.AllowedValues = null;
                        }
                        else
                        {
                            reportParameter.AllowedValues = LabeledValues.Empty;
                        }
                    }
                    else
                    {
                        // A null result from GetLabeledValues means there is no restriction.
                        // AllowedValues then stays null, and the free-form formatting branches
                        // below are used instead.
                        IList<LabeledValue> allowedValuesDefinition = reportParameter.AllowedValuesDefinition.GetLabeledValues();
                        reportParameter.AllowedValues = allowedValuesDefinition == null
                                                        ? null :
                                                        new LabeledValues(allowedValuesDefinition);
                    }

                    // Null values not allowed (in case parameter both nullable and required then this will be assigned in next
                    // if block below.
                    if (C1.Document.Utils.IsEmpty(reportParameter.Value) && !reportParameter.Nullable)
                    {
                        // The error records the offending value together with the message.
                        ParameterValidationError paramErr = new ParameterValidationError(
                                reportParameter,
                                reportParameter.Value,
                                string.Format(C1.Document.Strings.ParameterCanNotBeNull, reportParameter.Name)
                            );

                        errors.Add(paramErr);
                    }

                        // Empty string not allowed for single-valued string parameters (because we cannot reliably distinguish between
                        // empty string and no answer)
                    else if (reportParameter.DataType == ParameterType.String
                            && !reportParameter.AllowBlank
                            && reportParameterValue == null
                            && !C1.Document.Utils.IsEmpty(reportParameter.Value)
                            && string.IsNullOrEmpty(FormatValue(reportParameter.Value, reportParameter.DataType, false)))
                    {
                        // Reached only for a single, non-array value that passes IsEmpty but
                        // formats to an empty string without null checking.
                        ParameterValidationError paramErr = new ParameterValidationError(
                            reportParameter,
                            reportParameter.Value,
                            string.Format(C1.Document.Strings.ParameterCanNotBeEmpty, reportParameter.Name)
                        );

                        errors.Add(paramErr);
                    }
                    else if (reportParameter.AllowedValues != null)
                    {
                        if (reportParameterValue == null)
                        {
                            // A single value is looked up in the allowed list. When it is found,
                            // its label becomes the display text, not the raw value.
                            LabeledValue allowedReportParameterValue = FindLabeledValue(reportParameter.AllowedValues, reportParameter.Value);

                            if (allowedReportParameterValue == null)
                            {
                                // An empty value on a nullable parameter is accepted even when it
                                // is not in the allowed list, and it is shown as Strings.Null.
                                if (C1.Document.Utils.IsEmpty(reportParameter.Value) && reportParameter.Nullable)
                                {
                                    reportParameter.DisplayText = C1.Document.Strings.Null;
                                    continue;
                                }

                                // The message shows the value through ValueToStringCheckNull, so a
                                // null value is still given readable text.
                                ParameterValidationError paramErr = new ParameterValidationError(
                                    reportParameter,
                                    reportParameter.Value,
                                    string.Format(Strings.InvalidValueForReportParameter,
                                    ScriptContext.ValueToStringCheckNull(reportParameter.Value))
                                    );

                                errors.Add(paramErr);
                            }
                            else
                            {
                                reportParameter.DisplayText = allowedReportParameterValue.Label;
                            }
                        }
                        else
                        {
                            // Every array element must be found in the allowed list. The first
                            // element that is missing adds one error carrying that element, stops
                            // the loop and leaves DisplayText empty. Labels that are found are
                            // joined with ", ".
                            StringBuilder sb = new StringBuilder();
                            bool isParamValid = true;
                            for (int j = 0; j < reportParameterValue.GetLength(0); j++)
                            {
                                object o = reportParameterValue.GetValue(j);
                                LabeledValue allowedValue = FindLabeledValue(reportParameter.AllowedValues, o);
                                if (allowedValue == null)
                                {
                                    isParamValid = false;

                                    ParameterValidationError paramErr = new ParameterValidationError(
                                    reportParameter,
                                    o,
                                    string.Format(Strings.InvalidValueForReportParameter,
                                    ScriptContext.ValueToStringCheckNull(o))
                                    );

                                    errors.Add(paramErr);
                                    break;
                                }
                                sb.Append(allowedValue.Label);
                                sb.Append(",");
                                sb.Append(' ');
                            }

                            // An invalid element skips the DisplayText assignment, so the text
                            // stays as the reset at the top of the loop left it.
                            if (!isParamValid)
                                continue;

                            // Example: values {1, 3} with labels "One" and "Three" build "One,
                            // Three, ", and removing the last two characters gives "One, Three".
                            // An empty array leaves the builder empty, and the length check avoids
                            // a negative Remove index.
                            if (sb.Length > 0)
                            {
                                sb.Remove(sb.Length - 2, 2);
                            }
                            reportParameter.DisplayText = sb.ToString();
                        }
                    }
                    else if (reportParameterValue == null)
                    {
                        // Without an allowed list, a single value is formatted with null checking.
                        // A null value therefore displays as Strings.Null.
                        reportParameter.DisplayText = FormatValue(reportParameter.Value, reportParameter.DataType, true);
                    }
                    else if (reportParameterValue.GetLength(0) <= 0)
                    {
                        // An empty array shows nothing. This branch also keeps the Remove call
                        // below from running on an empty builder, where the index would be
                        // negative.
                        reportParameter.DisplayText = string.Empty;
                    }
                    else
                    {
                        // Each element is formatted with null checking and joined with ", ". For
                        // example, an integer array {5, 7} gives "5, 7".
                        StringBuilder sb = new StringBuilder();

                        for (int j = 0; j < reportParameterValue.GetLength(0); j++)
                        {
                            sb.Append(FormatValue(reportParameterValue.GetValue(j), reportParameter.DataType, true));
                            sb.Append(",");
                            sb.Append(' ');
                        }

                        sb.Remove(sb.Length - 2, 2);
                        reportParameter.DisplayText = sb.ToString();
                    }
                }
                catch (Exception e)
                {
                    // Any exception from building allowed values or formatting ends here. The
                    // allowed list is emptied, and the exception message goes into the error.
                    // DisplayText keeps whatever was set before the throw.
                    reportParameter.AllowedValues = LabeledValues.Empty;

                    ParameterValidationError paramErr = new ParameterValidationError(
                                    reportParameter,
                                    reportParameter.Value,
                                    string.Format(Strings.ExceptionWhileBuildingListOfAllowedValues, e.Message)
                                    );

                    errors.Add(paramErr);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void BeginGenerate()
        {
            // The base call runs first. Then isFirstPass, the field behind Cancel, is cleared so
            // that each generation starts uncanceled.
            base.BeginGenerate();
            isFirstPass = false;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalGenerate(IExecutionContext context)
        {
            // Paginated output renders into paginatedPageSet, otherwise into unpaginatedPageSet.
            // InternalExport makes the same choice, but from the exporter.
            RenderedPageSet pageSet = base.Paginated ? this.paginatedPageSet : this.unpaginatedPageSet;
            // Both fields are assigned under renderLock, the lock the Document getter takes. A
            // reader therefore never sees a half-switched state.
            lock (this.renderLock)
            {
                this.loadedPageSet = pageSet;
                this.renderingPageSet = pageSet;
            }
            try
            {
                // This is set to true for a generation into the shared set. InternalExport's
                // temporary render sets it to false instead.
                this.hasPagesLoaded = true;
                if (base.Paginated)
                {
                    RenderPages(context);
                }
                else
                {
                    RenderReport(context);
                }
                // Reached only when rendering did not throw. InternalSetupExporter and
                // InternalExport treat a set whose IsNew is still true differently from one where it
                // is false.
                pageSet.IsNew = false;
            }
            finally
            {
                // renderingPageSet is cleared even on failure. loadedPageSet keeps the set, so Document
                // returns its document after generation.
                lock (this.renderLock)
                {
                    this.renderingPageSet = null;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalSetupExporter(C1.Document.Export.ExportFilter exporter)
        {
            // The base setup runs before MaxPageNumber is set. MaxPageNumber comes from the
            // paginated set whatever the exporter's own pagination.
            base.InternalSetupExporter(exporter);
            // A page count is passed only for an existing paginatedPageSet whose IsNew is false.
            // Otherwise the exporter gets no upper bound.
            if (this.paginatedPageSet != null && !this.paginatedPageSet.IsNew)
            {
                exporter.MaxPageNumber = this.paginatedPageSet.Pages.Count;
            }
            else
            {
                exporter.MaxPageNumber = null;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalExport(C1.Document.Export.ExportFilter exporter, IExecutionContext context)
        {
            // Progress is split so that rendering reports from 0 to 0.5 and exporting from 0.5 to
            // 1.0. When no render is needed, progress goes straight to the export half.
            ExecutionProgress progress = new ExecutionProgress(context);
            progress.Start = 0.0;
            progress.End = 0.5;
            // The exporter's pagination decides which set is used, not this report's Paginated
            // setting. An export can therefore need the set that InternalGenerate did not fill.
            bool paginated = exporter.IsPaginated();
            RenderedPageSet pageSet = paginated ? this.paginatedPageSet : this.unpaginatedPageSet;
            // The report is rendered again into a new RenderedPageSet used only for this export.
            // loadedPageSet, and so Document, stay as they were.
            if (pageSet.IsNew)
            {
                // CreateDocument gives the temporary set a document of its own. RenderPages and
                // RenderReport write into whatever renderingPageSet refers to.
                this.renderingPageSet = new RenderedPageSet(CreateDocument());
                try
                {
                    // This is false during this render, whereas InternalGenerate sets it to true.
                    this.hasPagesLoaded = false;
                    if (paginated)
                    {
                        RenderPages(progress);
                    }
                    else
                    {
                        RenderReport(progress);
                    }
                    // The temporary set is taken before the finally clears renderingPageSet.
                    pageSet = this.renderingPageSet;
                }
                finally
                {
                    this.renderingPageSet = null;
                }
            }
            // The exporter reads the chosen set's pages and document, and the page settings come
            // from Layout through PageSettings.
            exporter.Pages = pageSet.Pages;
            exporter.Document = pageSet.Document;
            exporter.PageSettings = this.PageSettings;
            try
            {
                progress.Start = 0.5;
                progress.End = 1.0;
                // The export runs in the second half of the progress range.
                exporter.Export(progress);
            }
            finally
            {
                // The references are cleared even when Export throws, so the exporter keeps no
                // hold on the set's pages or document.
                exporter.Document = null;
                exporter.Pages = null;
            }
        }

        /// <summary>
        /// Picks a report node out of the document, then replaces the current definition with it.
        /// With an empty reportName, the first child of Reports is used. Otherwise the report is
        /// matched by its Name element. Every lookup failure throws ArgumentException before Clear
        /// runs, so a missing report leaves the current definition in place.
        /// </summary>
        internal void LoadReportDefinition(C1.Document.Serialization.XmlDocumentWrapperBase document, string reportName, out bool isLegacyFormat, bool cacheDefinitions = true)
        {
            // Loading is refused while the report is busy.
            if (IsBusy)
            {
                throw new System.Exception(Strings.Busy);
            }
            System.String fileName = document.FileName;

            C1.Document.Serialization.XmlNodeWrapperBase reportsNode = document.Root.SelectSingleNode("Reports");
            String cachedDefinition = null;
            // nested report documents may not have a Reports section:
            if (reportsNode == null && customFieldsMap.TryGetValue(reportName, out cachedDefinition))
            {
                // When the document has no Reports section, a definition string cached under
                // reportName is parsed, and its root stands in for Reports.
                reportsNode = LoadXmlFromString(cachedDefinition).Root;
            }
            if (reportsNode == null)
            {
                throw new System.ArgumentException(string.Format(Strings.NoReportDefinitions, document.BaseURI));
            }
            IList<C1.Document.Serialization.XmlNodeWrapperBase> nameNodes = reportsNode.SelectNodes("Report/Name");
            C1.Document.Serialization.XmlNodeWrapperBase reportNode = null;
            if (string.IsNullOrEmpty(reportName))
            {
                // Any first child of Reports is taken. No Name comparison is made in this branch.
                reportNode = reportsNode.GetFirstChild();
                if (reportNode == null)
                {
                    throw new System.ArgumentException(string.Format(Strings.NoReportDefinitions, document.BaseURI));
                }
            }
            else
            {
                if (nameNodes == null || nameNodes.Count <= 0)
                {
                    throw new System.ArgumentException(string.Format(Strings.NoReportDefinitions, document.BaseURI));
                }
                foreach (C1.Document.Serialization.XmlNodeWrapperBase nameNode in nameNodes)
                {
                    // Matching ignores case and takes the first match, so reportName "sales"
                    // selects a report named "Sales".
                    if (string.Compare(nameNode.GetInnerText(), reportName, System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        reportNode = nameNode.GetParent();
                        break;
                    }
                }
                if (reportNode == null)
                {
                    throw new System.ArgumentException(string.Format(Strings.ReportNotFound, reportName, document.BaseURI));
                }
            }
            // Clear runs only after a report node has been found.
            Clear();
            this.fileNameValue = fileName;
            if (!string.IsNullOrEmpty(fileName))
            {
                // passwordValue is the field returned by BasePath. For a file name
                // "reports\a.flxr", it becomes "reports".
                this.passwordValue = System.IO.Path.GetDirectoryName(fileName);
            }

            // New format
            xmlWrapperFactory = document.Root.SelectSingleNode("Reports/FormatVersion");
            // A Reports/FormatVersion node selects the versioned format. The node stays in the
            // xmlWrapperFactory field.
            if (xmlWrapperFactory != null)
            {
                System.String str = xmlWrapperFactory.GetInnerText();
                C1FormatVersion version = C1FormatVersion.Parse(str, false);

                // Clear has already run, so an unparsable version leaves the report cleared and
                // then throws.
                if (version == null)
                {
                    throw new ArgumentException(Strings.InvalidReportDefinition);
                }
                else
                {
                    // nameNodes holds every Report/Name node in the file. In the empty-reportName
                    // branch it can be null or empty.
                    DeserializeReport(reportNode, GetActualBasePath(this), version, nameNodes, null);
                    isLegacyFormat = false;
                    if (cacheDefinitions)
                    {
                        // In the versioned format, the cache is emptied before LoadReportXml runs.
                        // The legacy path below calls LoadReportXml without clearing it first.
                        customFieldsMap.Clear();
                        LoadReportXml(document);
                    }
                }
            }
            else
            {
                // Old format
                ImportReport(reportNode);
                if (cacheDefinitions)
                {
                    LoadReportXml(document);
                }
                isLegacyFormat = true;
            }
            // One change notification is raised after either format has loaded.
            OnReportDefinitionChanged();
        }


        /// <summary>
        /// Switches to another report whose XML is cached in customFieldsMap. A name equal to the
        /// current one does nothing, and a name that is not cached throws ArgumentException naming
        /// fileNameValue.
        /// </summary>
        public void Load(System.String reportName)
        {
            if (reportNameValue != reportName)
            {
                string temp;
                if (customFieldsMap.TryGetValue(reportName, out temp))
                {
                    if (VersionNode != null)
                    {
                        // In the versioned case, the current definition is first written back to
                        // the cache under its own name. Edits made to it are therefore kept if it
                        // is loaded again later.
                        SerializeDefinition();
                        ResetState();
                        DeserializeReport(LoadXmlFromString(temp).Root.GetFirstChild(), GetActualBasePath(this), FormatVersion, null,
                            new C1ReportSerializer.ReportNodeLookup(
                                subreportName =>
                                {
                                    // Subreports are resolved from the cache by name. Each one is
                                    // parsed from its stored string, and the first child of its
                                    // root is used.
                                    return LoadXmlFromString(customFieldsMap[subreportName]).Root.GetFirstChild();
                                }
                            )
                            );
                    }
                    else
                    {
                        // The legacy path reloads without writing the current definition back to
                        // the cache.
                        ResetState();
                        ImportReport(LoadXmlFromString(temp).Root.GetFirstChild());
                    }

                    OnReportDefinitionChanged();
                    return;
                }
                throw new System.ArgumentException(string.Format(C1.Report.Strings.ReportNotFound, reportName, this.fileNameValue));
            }
        }

        /// <summary>
        /// Saves the current definition into customFieldsMap under reportNameValue, replacing any
        /// earlier entry, and does nothing when there is no name. The XML is indented with two
        /// spaces and has no XML declaration.
        /// </summary>
        internal void SerializeDefinition()
        {
            if (this.reportNameValue == null)
            {
                return;
            }
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            System.Xml.XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "  ";
            settings.OmitXmlDeclaration = true;
            using (System.Xml.XmlWriter writer = XmlWriter.Create(builder, settings))
            {
                this.Save(writer, false, false, FontEmbedType.None);
            }
            customFieldsMap[this.reportNameValue] = builder.ToString();
        }
        /// <summary>
        /// Loads the first report from a byte buffer, and only in the versioned format. It returns
        /// false when there is no Reports section, no report names, no FormatVersion, or an
        /// unparsable version. Clear runs before the version checks, so a false result after that
        /// point leaves the report cleared. File name, cache and base path are not touched.
        /// </summary>
        private bool LoadFromBytes(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                XmlNodeWrapperBase reportsNode = LoadXmlFromStream(stream).Root.SelectSingleNode("Reports");
                if (reportsNode == null)
                {
                    return false;
                }
                IList<XmlNodeWrapperBase> nameNodes = reportsNode.SelectNodes("Report/Name");
                if (nameNodes == null || nameNodes.Count <= 0)
                {
                    return false;
                }
                XmlNodeWrapperBase reportNode = nameNodes[0].GetParent();
                Clear();
                XmlNodeWrapperBase versionNode = reportsNode.SelectSingleNode("FormatVersion");
                if (versionNode == null)
                {
                    return false;
                }
                C1FormatVersion version = C1FormatVersion.Parse(versionNode.GetInnerText(), false);
                if (version == null)
                {
                    return false;
                }
                DeserializeReport(reportNode, GetActualBasePath(this), version, nameNodes, null);
                return true;
            }
        }

        /// <summary>
        /// Returns the inner text of each Reports/Report/Name node in document order, and an empty
        /// array when there are none.
        /// </summary>
        public static string[] GetReportList(C1.Document.Serialization.XmlDocumentWrapperBase doc)
        {
            IList<C1.Document.Serialization.XmlNodeWrapperBase> reports = doc.Root.SelectNodes("Reports/Report/Name");
            if (reports == null || reports.Count < 1)
            {
                return new string[0];
            }
            string[] subset = new string[reports.Count];
            for (int i = 0; i < reports.Count; i++)
            {
                subset[i] = reports[i].GetInnerText();
            }
            return subset;
        }

        // Gets or sets a value that indicates the layout direction of the report's text.
        // By default this property is null and text layout direction follows the master report.
        [C1Category("Appearance")]
        [C1Description("C1FlexReport.RightToLeft", "Indicates whether the fields of the report should use right-to-left rules for rendering text. May be overridden by individual fields.")]
        [Browsable(false)]
        public bool? RightToLeft
        {
            get
            {
                return rightToLeftOverride;
            }
            set
            {
                // Setting an equal value returns without raising a definition change.
                if (rightToLeftOverride == value)
                {
                    return;
                }

                rightToLeftOverride = value;

                OnReportDefinitionChanged();
            }
        }

        // Gets a boolean value that indicates the actual value of the report's text layout direction.
        [Browsable(false)]
        public bool ActualRightToLeft
        {
            get
            {
                // The explicit override wins. Otherwise, while brickSink exists, its gww value is
                // used. If neither applies, DefaultRightToLeft is returned.
                if (rightToLeftOverride.HasValue)
                {
                    return rightToLeftOverride.Value;
                }
                else if (this.brickSink != null)
                {
                    return this.brickSink.gww;
                }
                else
                {
                    return DefaultRightToLeft;
                }
            }
        }

        // Gets an indication of how much space is available for rendering the
        // element to which the script is attached, before any pagination concerns
        // are taken in to account.
        // Returns -1 if the report is not being generated.
        [Browsable(false)]
        public double AvailableHeight
        {
            get
            {
                // The state is checked on MasterReport, so a subreport reports availability
                // according to the master's generation. In a paginated run, a page layout Bottom
                // of 10 with currentY at 7.5 gives 2.5, and an unpaginated run has no limit.
                FlexReport source = this.MasterReport;
                if (source.BusyState != C1DocumentSourceBusyState.Generating)
                {
                    return -1;
                }
                if (!source.Paginated)
                {
                    return double.MaxValue;
                }
                return this.currentPageLayout.Bottom - this.currentY;
            }
        }

        // Gets the data scope being used to resolve data bindings against the current scope.
        [Browsable(false)]
        public DataScope CurrentDataScope
        {
            get
            {
                // The scope is read from scriptContext, which PushDataScope and PopDataScope
                // change.
                return this.scriptContext.DataScope;
            }
        }

        // Changes the data scope for the current context. All subsequent data bindings will be
        // evaluated to the specified scope.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void PushDataScope(DataScope scope)
        {
            // Calls should be paired with PopDataScope. Bindings after the pop then resolve
            // against the scope that was current before the push.
            this.scriptContext.PushDataScope(scope);
        }

        // Undoes a previous call to PushDataScope.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void PopDataScope()
        {
            this.scriptContext.PopDataScope();
        }

        // Gets or sets the default page settings for the document.
        public override C1PageSettings PageSettings
        {
            get
            {
                // Page settings are read from Layout each time the getter is called.
                return this.Layout.GetPageSettings(null);
            }

            set
            {
                // Null is rejected with ArgumentException. Any other value is applied to Layout
                // and always raises a change, with no equality check.
                if (value == null)
                {
                    throw new System.ArgumentException("PageSettings");
                }
                Layout.ApplyPageSettings(value);
                OnReportDefinitionChanged();
            }
        }
        // Gets the value of the Culture property.
        [Browsable(false)]
        public CultureInfo ActualCulture
        {
            get
            {
                // With no culture set, the culture current at the time of the read is returned.
                if (cultureInfoValue != null)
                {
                    return cultureInfoValue;
                }
                return CultureInfo.CurrentCulture;
            }
        }
        // Gets or sets the culture to use when converting to/from strings.
        [DefaultValue(null), C1Category("Behavior"),
        C1Description("C1FlexReport.Culture",
        "Culture used to convert to/from strings. By default CultureInfo.CurrentCulture is used."),
        Browsable(false)]
        public CultureInfo Culture
        {
            get
            {
                return cultureInfoValue;
            }
            set
            {
                // Cultures that IsCulturesSame treats as equal cause no change notification.
                if (C1.Document.Utils.IsCulturesSame(cultureInfoValue, value))
                {
                    return;
                }
                cultureInfoValue = value;
                OnReportDefinitionChanged();
            }
        }
        // Gets an array of supported export providers.
        public override ExportProvider[] SupportedExportProviders
        {
            get
            {
                // A new array of twelve providers is built on every call, so a caller can change
                // its copy without affecting others.
                return new ExportProvider[] {
                    ExportProvider.PdfExportProviderC1Pdf,
                    ExportProvider.PdfExportProvider,
                    ExportProvider.HtmlExportProvider,
                    ExportProvider.DocxExportProvider,
                    ExportProvider.RtfExportProvider,
                    ExportProvider.XlsxExportProvider,
                    ExportProvider.XlsExportProvider,
                    ExportProvider.BmpExportProvider,
                    ExportProvider.PngExportProvider,
                    ExportProvider.JpegExportProvider,
                    ExportProvider.GifExportProvider,
                    ExportProvider.CsvExportProvider
                };
            }
        }
        public override C1.Document.C1DocumentSourceFeatures Features
        {
            get
            {
                // All instances return the same static sharedPropsTable.
                return FlexReport.sharedPropsTable;
            }
        }
        public override NetworkCredential Credential
        {
            get
            {
                return networkCredentialValue;
            }
            // This is a plain store and raises no definition change.
            set
            {
                networkCredentialValue = value;
            }
        }

        // Gets the current document, or null if no report was generated yet.
        public override C1.Document.C1Document Document
        {
            get
            {
                C1.Document.C1Document result;
                // The read is done under renderLock, matching the assignments in InternalGenerate.
                // The result is null until a generation has set loadedPageSet.
                lock (renderLock)
                {
                    result = ((this.loadedPageSet == null) ? null : this.loadedPageSet.Document);
                }
                return result;
            }
        }

        // A unique identifier that can be used to distinguish different documents in a host application.
        public override string DocumentName
        {
            get
            {
                return reportNameValue;
            }
        }

        // Gets or sets the name of the report.
        //
        // <seealso cref="Load(String)"/> method
        [DefaultValue(null),
        ParenthesizePropertyName(true),
        MergableProperty(false),
        RefreshProperties(RefreshProperties.All),
        C1Category("Design"),
        C1Description("C1FlexReport.ReportName", "Gets or sets the report name.")]
        public string ReportName
        {
            get
            {
                return reportNameValue;
            }
            set
            {
                // Renaming removes the cache entry under the old name, then SerializeDefinition
                // stores the current definition under the new one. Setting null only removes the
                // entry, because SerializeDefinition returns early when the name is null. No
                // change notification is raised.
                if (reportNameValue != value)
                {
                    if (reportNameValue != null)
                    {
                        customFieldsMap.Remove(reportNameValue);
                    }
                    this.reportNameValue = value;
                    SerializeDefinition();
                }
            }
        }
        // Gets the collection of report fields.

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public FieldCollection Fields
        {
            get
            {
                return fields;
            }
        }
        //  Gets the collection of data sources.

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DataSourceCollection DataSources
        {
            get
            {
                return dataSources;
            }
        }
        // Gets the collection of report sections.

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public SectionCollection Sections
        {
            get
            {
                return sections;
            }
        }
        // Gets the parameter collection.

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ReportParameterCollection Parameters
        {
            get
            {
                // The base collection is cast. The cast throws if base.Parameters holds any other
                // collection type.
                return (ReportParameterCollection)base.Parameters;
            }
        }
        // Gets the report groups collection.

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public GroupCollection Groups
        {
            get
            {
                return groups;
            }
        }
        // Gets the current report file name.
        // Returns null if the current report wasn't loaded from a file.
        //
        // <seealso cref="ReportName"/> property

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string FileName
        {
            get
            {
                return this.fileNameValue;
            }
            // Only code in this assembly can change the file name. LoadReportDefinition sets it
            // when loading.
            internal set
            {
                this.fileNameValue = value;
            }
        }
        // Gets or sets the path used to lookup images in the current report.
        // Initialized when loading a report from a file.
        //
        // <seealso cref="PictureFieldBase"/> class

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string BasePath
        {
            get
            {
                return passwordValue;
            }
            // The value is stored in passwordValue, the same field LoadReportDefinition fills from
            // the loaded file's directory.
            set
            {
                this.passwordValue = value;
            }
        }
        // Gets or sets the report font.

        [C1Category("Appearance")]
        [C1Description("C1FlexReport.Font", "The default font used by report fields.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public FontHolder Font
        {
            get
            {
                return fontsCollection.Default;
            }
            set
            {
                // The comparison is made against fontsCollection.Default.
                if (this.Font == value)
                {
                    return;
                }

                // A non-null font is made the first entry of fontsCollection, either by moving a
                // matching FontData or by inserting a new one. A null holder or font changes
                // nothing in the collection but still raises a change.
                if (value != null && value.Font != null)
                {
                    FontData fd = fontsCollection.FindFont(value.Font, true);
                    if (fd != null)
                    {
                        if (fd != value)
                        {
                            fontsCollection.Remove(fd);
                            fontsCollection.Insert(0, fd);
                        }
                    }
                    else
                    {
                        fontsCollection.Insert(0, new FontData(value, FontEmbedType.None));
                    }
                }

                OnReportDefinitionChanged();
            }
        }
        // Gets font data.

        [C1Category("Appearance")]
        [C1Description("C1FlexReport.Fonts", "The data used by report fonts.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public FontDataCollection Fonts
        {
            get
            {
                return fontsCollection;
            }
        }
        /// <summary>
        /// Resolves the holder's FontData only once. It is taken from the holder if already set,
        /// otherwise found in fontsCollection, otherwise created and appended, and then stored on
        /// the holder. The text is then passed to that FontData's m_b.
        /// </summary>
        internal void ApplyFont(FontHolder fontHolder, string text)
        {
            FontData fd = fontHolder.FontData;
            if (fd == null)
            {
                fd = fontsCollection.FindFont(fontHolder.Font, false);
                if (fd == null)
                {
                    fd = new FontData(fontHolder, FontEmbedType.None);
                    fontsCollection.Add(fd);
                }
                fontHolder.FontData = fd;
            }
            fd.m_b(text);
        }

        // A tag that can be used for storing arbitrary user data.
        [DefaultValue(null), C1Category("Design"),
        C1Description("C1FlexReport.Tag", "Specifies arbitrary user-defined data."),
        TypeConverter(typeof(StringConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Tag
        {
            get
            {
                return tagValue;
            }
            set
            {
                // The operands are typed object, so != compares references. Two separately boxed
                // values of 5 therefore count as different and raise a change.
                if (tagValue != value)
                {
                    tagValue = value;
                    OnReportDefinitionChanged();
                }
            }
        }
        // Gets the behavior of the report.

        [C1Category("Behavior"),
        C1Description("C1FlexReport.BehaviorOptions", "Options controlling the behavior of the report.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false),
        TypeConverter(typeof(ExpandableObjectConverter))]
        public BehaviorOptions BehaviorOptions
        {
            get
            {
                return behaviorSettings;
            }
        }
        // Gets or sets the report metadata.
        [C1Category("Design"),
        C1Description("C1FlexReport.ReportInfo", "The report metadata (title, author, keywords, etc)."), Browsable(false), 
        TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReportInfo ReportInfo
        {
            get
            {
                return reportInfo;
            }
            set
            {
                // The PropertyChanged handler is moved from the old ReportInfo to the new one, so
                // a replaced object no longer notifies this report.
                if (reportInfo == value)
                {
                    return;
                }

                if (reportInfo != null)
                {
                    reportInfo.PropertyChanged -= new PropertyChangedEventHandler(this.OnRightToLeftPropertyChanged);
                }

                reportInfo = value;

                if (reportInfo != null)
                {
                    reportInfo.PropertyChanged += new PropertyChangedEventHandler(this.OnRightToLeftPropertyChanged);
                }

                OnReportDefinitionChanged();
            }
        }
        // Gets or sets the reports main data source (or null if the report is unbound).

        [C1Category("Data"),
        C1Description("C1FlexReport.DataSource", "The report's main data source (none if the report is unbound).")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DataSource DataSource
        {
            get
            {
                // The data source is resolved by name on each read, so renaming or removing
                // sources changes the result.
                return dataSources.FindByName(this.dataSourceName);
            }
            set
            {
                // Null clears the name, unless the name is already empty, in which case nothing
                // happens. A non-null source must already be in DataSources, or ArgumentException
                // is thrown, and only its name is stored.
                if (value == null)
                {
                    if (String.IsNullOrEmpty(dataSourceName))
                    {
                        return;
                    }
                    dataSourceName = null;
                }
                else
                {
                    if (dataSources.IndexOf(value) < 0)
                    {
                        throw new ArgumentException();
                    }
                    if (this.dataSourceName == value.Name)
                    {
                        return;
                    }
                    this.dataSourceName = value.Name;
                }
                OnReportDefinitionChanged();
            }
        }
        // Gets or sets the name of the report's main data source (or null if the report is unbound).
        //
        // <seealso cref="DataSource"/> property

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string DataSourceName
        {
            get
            {
                return dataSourceName;
            }
            set
            {
                // Unlike the DataSource setter, this accepts any name without checking that
                // DataSources contains it.
                if (this.dataSourceName == value)
                {
                    return;
                }

                this.dataSourceName = value;

                OnReportDefinitionChanged();
            }
        }
        // Gets the report layout.

        [C1Category("Layout"),
        C1Description("C1FlexReport.Layout", "The report's page layout.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Layout Layout
        {
            get
            {
                return layout;
            }
        }
        // Gets or sets the maximum number of pages to render.

        [DefaultValue(0), C1Category("Behavior"),
        C1Description("C1FlexReport.MaxPages", "The maximum number of pages to render.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int MaxPages
        {
            get
            {
                return maxPagesValue;
            }
            set
            {
                // An unchanged value returns early. Any other value is stored as given, with no
                // range check, and raises a change.
                if (maxPagesValue == value)
                {
                    return;
                }
                maxPagesValue = value;
                OnReportDefinitionChanged();
            }
        }
        // Gets or sets a value that indicates whether the document is able to respond
        // to user interaction while it is rendering.

        [DefaultValue(true), C1Category("Behavior"),
        C1Description("C1FlexReport.DoEvents", "Indicates whether Windows messages should be processed while rendering the report.")]
        public bool DoEvents
        {
            get
            {
                return doEventsValue;
            }
            set
            {
                // This is a plain store and raises no definition change.
                this.doEventsValue = value;
            }
        }
        // <summary>
        // Gets or sets a value that indicates whether a report should stop generating
        // and rendering the document.
        // </summary>
        // <remarks>
        // <para>Setting Cancel to true during the BeginGenerate phase has no effect because Cancel is automatically
        // set to false at the start of the process.</para>
        // </remarks>

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool Cancel
        {
            get
            {
                // The getter and setter read and write isFirstPass, which BeginGenerate clears
                // after base.BeginGenerate.
                return isFirstPass;
            }
            set
            {
                this.isFirstPass = value;
            }
        }
        // Gets or sets the script that runs when the report starts rendering.

        [DefaultValue(null), C1Category("Script"),
        C1Description("C1FlexReport.OnOpen", "Script executed when the report starts rendering.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string OnOpen
        {
            get
            {
                return onOpenValue;
            }
            // The script properties are plain stores and, unlike most definition properties here,
            // raise no change notification.
            set
            {
                this.onOpenValue = value;
            }
        }
        // Gets or sets the script that runs when the report finishes rendering.

        [DefaultValue(null), C1Category("Script"),
        C1Description("C1FlexReport.OnClose", "Script executed when the report finishes rendering.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string OnClose
        {
            get
            {
                return onCloseValue;
            }
            set
            {
                this.onCloseValue = value;
            }
        }
        //Gets or sets the script that runs if the report has no data.

        [DefaultValue(null), C1Category("Script"),
        C1Description("C1FlexReport.OnNoData", "Script executed if the report has no data.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string OnNoData
        {
            get
            {
                return onNoDataValue;
            }
            set
            {
                this.onNoDataValue = value;
            }
        }
        // Gets or sets the script that runs when a new page is created.

        [DefaultValue(null), C1Category("Script"),
        C1Description("C1FlexReport.OnPage", "Script executed when a new page is created.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string OnPage
        {
            get
            {
                return onPageValue;
            }
            set
            {
                this.onPageValue = value;
            }
        }
        //  Gets or sets the script that runs if an error occurs.

        [DefaultValue(null), C1Category("Script"),
        C1Description("C1FlexReport.OnError", "Script executed when an error occurs.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string OnError
        {
            get
            {
                return onErrorValue;
            }
            set
            {
                this.onErrorValue = value;
            }
        }
        // Gets or sets the script module where global (within the current report) scripts can be defined.

        [DefaultValue(null), C1Category("Script"),
        C1Description("C1FlexReport.GlobalScripts",
        "Script module where global (within the current report) VBScript functions and subroutines can be defined.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string GlobalScripts
        {
            get
            {
                return globalScriptsValue;
            }
            // Stored as given, with no change notification, like the other script properties.
            set
            {
                this.globalScriptsValue = value;
            }
        }
    }
}
