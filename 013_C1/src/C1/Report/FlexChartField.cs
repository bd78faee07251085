/*
 * Builds a report's FlexChart field: it holds the chart's groups, series, axes and visual
 * settings, and at render time turns report data into a document chart. BuildFlexChart calls
 * PrepareDataRecordsets, which routes each series to a grouping builder, a builder that walks the
 * current data scope's records, or one builder per named data source. Each builder fills a shared
 * ChartData with X labels and, per series, one or more episodes of value columns. Those episodes
 * become document series, and BuildChartVisualProps then copies axes, options, data label, margin,
 * stacking, rotation and chart type. A nested props table registers a write and a read delegate
 * for each property.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using C1.Report.FlexChart;
using C1.Document;
using C1.Document.Serialization;
using flexChart = C1.Document.FlexChart;
using C1.Chart;
using C1.Report.ScriptEngine;
using C1.Interop;

namespace C1.Report
{
	/// <summary>
	/// Defines FlexChart field in a report.
	/// </summary>
	public class FlexChartField : FlexChartFieldBase
	{
        /// <summary>
        /// Specifies separator for separating different parts of series name
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const string c_SeriesLabelsDelimiter = " - ";
        /// <summary>
        /// Specifies separator for separating different parts of category name
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const string c_CategoryLabelsDelimiter = " - ";
        /// <summary>
        /// Defaults that match the DefaultValue attributes on Rotated, Stacking and ChartType;
        /// RotatedDefault is also what the Rotated writer compares against.
        /// </summary>
        private const bool RotatedDefault = false;
        private const Stacking StackingDefault = Stacking.None;
        private const ChartType ChartTypeDefault = ChartType.Column;
        /// <summary>
        /// A default-constructed Thickness shared by every instance; IsPlotMarginSet and the
        /// PlotMargin writer compare the current margin against it.
        /// </summary>
        private static readonly Thickness plotMarginDefault = new Thickness();
        /// <summary>
        /// One props table serves every instance; GetPropsTable returns it to the serialization
        /// framework.
        /// </summary>
        private static readonly ChartPropsTable<FlexChartField> propsTable = new ChartPropsTable<FlexChartField>();

        /// <summary>
        /// Group levels are numbered with category groups first, then series groups, both in
        /// collection order; GroupChartBuilder relies on this order.
        /// </summary>
        private DataGroupCollection categoryGroups;
		private DataGroupCollection seriesGroups;
		private SeriesCollection series;
		/// <summary>
		/// When null or empty, grouped charts build X labels from category group values and the
		/// record builders add no labels at all.
		/// </summary>
		private string xLabelExpression;
		private C1.Report.FlexChart.Axis axisX;
		private C1.Report.FlexChart.Axis axisY;
		private FlexChart.DataLabel dataLabel;
		private C1.Report.FlexChart.ChartOptions options;
		private Thickness plotMargin;
		private bool rotated;
		private Stacking stacking;
		private ChartType chartType;

		/// <summary>
		/// Initializes a new instance of the <see cref="FlexChartField"/> class.
		/// </summary>
		public FlexChartField()
		{
			// Each collection and sub-object gets this field as its owner at construction, so they
			// exist for the whole life of the field and are never null.
			categoryGroups = new DataGroupCollection() { Owner = this };
			seriesGroups = new DataGroupCollection() { Owner = this };
			series = new SeriesCollection() { Owner = this };
			axisX = new AxisX(this);
			axisY = new AxisY(this);
			dataLabel = new FlexChart.DataLabel(this);
			options = new ChartOptions(this);

			// The remaining value fields keep the language defaults: rotated is false, and
			// stacking and chartType start at the zero value of their enums.
			plotMargin = plotMarginDefault;
		}

		#region built-in chart creation logic
		/// <summary>
		/// Hides the base member with new; it only reports whether an X label expression is set and
		/// changes no state.
		/// </summary>
		internal new bool ResetToolTipText()
		{
			return !string.IsNullOrEmpty(xLabelExpression);
		}
		internal void ResetXLabelExpression()
		{
			xLabelExpression = null;
		}
		/// <summary>
		/// The Has* checks let the serializer skip writing a collection when it is empty.
		/// </summary>
		internal bool HasCategoryGroups()
		{
			return categoryGroups.Count > 0;
		}
		internal bool HasSeriesGroups()
		{
			return seriesGroups.Count > 0;
		}
		internal bool HasSeries()
		{
			return series.Count > 0;
		}
		/// <summary>
		/// The ShouldSerialize* and Reset* pairs delegate to the sub-objects, which decide on their
		/// own whether they differ from defaults.
		/// </summary>
		internal bool ShouldSerializeAxisX()
		{
			return axisX.ShouldSerialize();
		}
		internal void ResetAxisX()
		{
			axisX.ResetToDefaults();
		}
		internal bool ShouldSerializeAxisY()
		{
			return axisY.ShouldSerialize();
		}
		internal void ResetAxisY()
		{
			axisY.ResetToDefaults();
		}
		internal bool ShouldSerializeDataLabel()
		{
			return dataLabel.ShouldSerialize();
		}
		internal void ResetDataLabel()
		{
			dataLabel.Reset();
        }
        internal bool ShouldSerializeOptions()
        {
            return options.ShouldSerialize();
        }
        internal void ResetOptions()
        {
            options.ResetToDefaults();
        }
        /// <summary>
        /// Uses the Thickness inequality operator, so a margin equal in value to the default counts
        /// as not set.
        /// </summary>
        internal bool IsPlotMarginSet()
		{
			return plotMargin != plotMarginDefault;
		}
		internal void ResetPlotMargin()
		{
			plotMargin = plotMarginDefault;
		}

        /// <summary>
        /// Result of data preparation: xItems holds one label per X point and is shared by every
        /// series, while seriesResults holds one entry per source series.
        /// </summary>
        private class ChartData
        {
            /// <summary>
            /// Later builders may append to this list after earlier ones, so withLabel decides
            /// which builder owns it.
            /// </summary>
            public List<object> xItems = new List<object>();
            public List<SeriesResult> seriesResults = new List<SeriesResult>();
        }
        /// <summary>
        /// One value list of a series; dataType stays null until the first date or number is
        /// stored, then never changes.
        /// </summary>
        private class ValueColumn
        {
            /// <summary>
            /// Null here becomes Number when BuildFlexChart creates the document column.
            /// </summary>
            public DataType? dataType;
            public List<double> values = new List<double>();
        }
        /// <summary>
        /// Pairs a source series with its episodes: exactly one for the record builders, one per
        /// distinct combination of series group values for the grouping builder.
        /// </summary>
        private class SeriesResult
        {
            public FlexChart.Series series;
            public List<SeriesData> dataSeries = new List<SeriesData>();
        }
        /// <summary>
        /// One episode, i.e. one output document series with its value columns.
        /// </summary>
        private class SeriesData
        {
            public flexChart.Series documentSeries;
            /// <summary>
            /// The series group values that identify this episode; GetSeriesData matches on them,
            /// and an empty array matches any lookup.
            /// </summary>
            public object[] groupValues;
            /// <summary>
            /// One key per series group level, in level order, used by GroupSortComparer to order
            /// episodes.
            /// </summary>
            public SortKey[] sortKeys;
            public List<ValueColumn> columns = new List<ValueColumn>();

            public class SortKey
            {
                public SortEnum sort;
                public object sortValue;
            }
        }
        /// <summary>
        /// Base for the three builders; PrepareDataRecordsets fills seriesList before Build is
        /// called once.
        /// </summary>
        private abstract class ChartDataBuilder
        {
            /// <summary>
            /// Source series handled by this builder; a series belongs to exactly one builder.
            /// </summary>
            public List<FlexChart.Series> seriesList = new List<FlexChart.Series>();

            public abstract void Build(FlexChartField item, ChartData target, bool withLabel);

            /// <summary>
            /// An identifier starts with a letter or underscore and continues with letters, digits,
            /// underscores or dots.
            /// </summary>
            private static bool IsStartCharIdentifier(char c)
            {
                return c == '_' || char.IsLetter(c);
            }
            private static bool IsCharIdentifier(char c)
            {
                return c == '_' || c == '.' || char.IsLetterOrDigit(c);
            }
            /// <summary>
            /// Derives a fallback series name from a Y expression: a bracketed string is
            /// unbracketed, otherwise the first identifier-like run is returned. For "=Amount*2"
            /// the '=' is skipped and "Amount" returned; for "Sum(Sales.Amount)" the result is
            /// "Sum".
            /// </summary>
            protected string ExtractName(string s)
            {
                if (string.IsNullOrEmpty(s))
                    return null;

                // Bracketed text is taken whole, even when it contains spaces or operators.
                if (StringParser.IsBracket(s))
                    return StringParser.Unbracket(s);

                // Skip everything before the first letter or underscore; digits cannot start a
                // name, so "123" yields null.
                int start = 0;
                for (; start < s.Length && !IsStartCharIdentifier(s[start]); start++) ;
                // No identifier start found at all, so there is no name.
                if (start >= s.Length)
                    return null;
                int finish = start;
                // The dot is accepted here, so "Sales.Amount" is kept as one name.
                for (; finish < s.Length && IsCharIdentifier(s[finish]); finish++) ;

                return s.Substring(start, finish - start);
            }

            /// <summary>
            /// Parses the label expression and every series X and Y expression once, before any
            /// record is read, so a bad expression fails the whole build before any data is
            /// gathered.
            /// </summary>
            protected class ExpressionSet
            {
                public ExpressionInfo labelExpression;
                public List<SeriesExpressionInfo> seriesExpressions = new List<SeriesExpressionInfo>();

                /// <summary>
                /// Entries in seriesExpressions line up by index with the series list passed in.
                /// </summary>
                public ExpressionSet(ReportScriptContext context, List<FlexChart.Series> series, string xLabelExpression)
                {
                    // Parse expressions
                    if (!string.IsNullOrEmpty(xLabelExpression))
                    {
                        // A null parse result is treated as a syntax error and raised with the
                        // offending text.
                        labelExpression = context.Parse(xLabelExpression);
                        if (labelExpression == null)
                            throw new Exception(string.Format(Strings.FlexChartFieldInvalidDataLabelExpression, xLabelExpression));
                    }

                    // Errors name the series, and for Y expressions also the index j, to locate
                    // the bad expression.
                    for (int i = 0; i < series.Count; ++i)
                    {
                        FlexChart.Series sourceSeries = series[i];
                        ExpressionInfo info = null;
                        if (!string.IsNullOrEmpty(sourceSeries.XExpression))
                        {
                            info = context.Parse(sourceSeries.XExpression);
                            if (info == null)
                                throw new Exception(string.Format(Strings.FlexChartFieldInvalidSeriesXExpression, sourceSeries.XExpression, sourceSeries.Name));
                        }
                        // Every Y expression is parsed, including the first, which becomes column
                        // 0 in the record builders.
                        ExpressionInfo[] yExpressions = new ExpressionInfo[sourceSeries.YExpressions.Length];
                        for (int j = 0; j < yExpressions.Length; j++)
                        {
                            yExpressions[j] = context.Parse(sourceSeries.YExpressions[j]);
                            if (yExpressions[j] == null)
                                throw new Exception(string.Format(Strings.FlexChartFieldInvalidSeriesYExpression, sourceSeries.YExpressions[j], j, sourceSeries.Name));
                        }
                        // xExpression stays null when the series has no X expression; the record
                        // builders then leave column 1 empty.
                        seriesExpressions.Add(new SeriesExpressionInfo { xExpression = info, yExpressions = yExpressions });
                    }
                }

                public class SeriesExpressionInfo
                {
                    public ExpressionInfo xExpression;
                    public ExpressionInfo[] yExpressions;
                }
            }

            /// <summary>
            /// Normalizes a value for xItems: null-like values become null, DateTime is kept,
            /// numbers are converted with AsNumber, and anything else becomes the script context's
            /// string form.
            /// </summary>
            protected static object ToScriptValue(ReportScriptContextBase context, object val)
            {
                // Tested first so that null-like values never reach the number or string
                // conversions.
                if (C1.Document.Utils.IsNull(val))
                    return null;
                if (val is DateTime)
                    return val;
                if (C1.Document.Utils.IsNumber(val))
                    return C1.Document.Utils.AsNumber(val);
                // Covers strings and every other type, so labels are never arbitrary objects.
                return context.ValueToString(val);
            }

            /// <summary>
            /// Appends one double to a column for every call, so each column stays aligned point by
            /// point with xItems; the column's type is fixed by the first date or number seen.
            /// </summary>
            private static void SetValue(ReportScriptContextBase context, object valueObject, ValueColumn data)
            {
                double value;

                if (valueObject is DateTime)
                {
                    if (data.dataType == null)
                        data.dataType = DataType.DateTime;
                    // Dates are stored as OLE Automation days, so midnight of 1 January 1900
                    // becomes 2.0, and a column whose first value was a date is typed DateTime.
                    value = ((DateTime)valueObject).ToOADate();
                }
                else if (C1.Document.Utils.IsNumber(valueObject))
                {
                    if (!data.dataType.HasValue)
                        data.dataType = DataType.Number;
                    value = C1.Document.Utils.AsNumber(valueObject);
                }
                else
                {
                    // Strings, nulls and other types become NaN, giving a gap at that point
                    // instead of shifting the later points.
                    value = double.NaN;
                }

                // Appended even for NaN, which keeps the column index equal to the point index.
                data.values.Add(value);
            }

            /// <summary>
            /// An evaluation failure is treated as null, which SetValue then stores as NaN.
            /// </summary>
            protected static void AddEvaluatedExpression(ReportScriptContextBase context, Expression expression, ValueColumn data)
            {
                object value;

                // The evaluator's failure flag is the only check; its exception behavior is left
                // to the context.
                if (!context.Evaluate(expression, null, out value))
                    value = null;

                SetValue(context, value, data);
            }

            /// <summary>
            /// Same as AddEvaluatedExpression but takes the expression as text, so it is evaluated
            /// from the string on each call rather than pre-parsed.
            /// </summary>
            protected static void AddEvaluatedString(ReportScriptContextBase context, string expression, ValueColumn data)
            {
                object value;

                if (!context.Evaluate(expression, null, out value))
                    value = null;

                SetValue(context, value, data);
            }
        }

        /// <summary>
        /// Builds one point per record of a data handler, with exactly one episode per source
        /// series.
        /// </summary>
        private abstract class RecordChartBuilder : ChartDataBuilder
        {
            /// <summary>
            /// Needs seriesList filled; the handler is rewound to its first record, so the caller
            /// is responsible for the handler's position afterward.
            /// </summary>
            protected void BuildFromRecords(FlexChartField item, DataHandler dataHandler, ChartData target, bool withLabel)
            {
                // Starts from the first record no matter where the handler was positioned.
                dataHandler.MoveFirst();
                ReportScriptContext context = item.ParentReport.ScriptContext;
                // Only a builder that owns the labels parses the X label expression; otherwise
                // labelExpression stays null and no labels are added.
                ExpressionSet expressions = new ExpressionSet(context, seriesList, withLabel ? item.XLabelExpression : null);
                // Earlier builders may already have added results, so this offset maps series
                // index i to this builder's own results.
                int firstResult = target.seriesResults.Count;

                for (int i = 0; i < seriesList.Count; i++)
                {
                    FlexChart.Series sourceSeries = seriesList[i];
                    ExpressionSet.SeriesExpressionInfo info = expressions.seriesExpressions[i];
                    SeriesResult result = new SeriesResult();
                    result.series = sourceSeries;

                    SeriesData seriesData = new SeriesData();
                    // The kind of document series depends on whether the field is a
                    // RadarChartField, not on the type of the source series.
                    seriesData.documentSeries = item is RadarChartField
                        ? new flexChart.RadarSeries()
                        : new flexChart.Series();
                    // The calculator is copied only for trend line series; for others it is set to
                    // null.
                    seriesData.documentSeries.TrendLineCalculator = (sourceSeries as FlexChart.TrendLine)?.TrendLineCalculator;
                    seriesData.documentSeries.Hyperlink = sourceSeries.Hyperlink.Build();
                    seriesData.documentSeries.Text = sourceSeries.Label.Value;
                    // Falls back to a name taken from the Y expression when the series label is
                    // empty.
                    if (string.IsNullOrEmpty(seriesData.documentSeries.Text))
                        seriesData.documentSeries.Text = ExtractName(sourceSeries.YExpression);

                    // Column layout: 0 is the first Y, 1 is X (left empty when there is no X
                    // expression), and the remaining Y expressions follow. The record loop below
                    // writes to columns[j + 1].
                    seriesData.columns.Add(new ValueColumn());
                    // The X column is typed Number when there is no X expression; it gets no
                    // values, and BuildFlexChart then passes it on with null Values.
                    if (info.xExpression != null)
                        seriesData.columns.Add(new ValueColumn());
                    else
                        seriesData.columns.Add(new ValueColumn { dataType = DataType.Number });
                    // Extra Y expressions start at index 2, after the X column.
                    for (int j = 1; j < info.yExpressions.Length; j++)
                        seriesData.columns.Add(new ValueColumn());

                    // The source series settings are applied after Hyperlink and Text have been
                    // set.
                    sourceSeries.CopyTo(seriesData.documentSeries);
                    result.dataSeries.Add(seriesData);
                    target.seriesResults.Add(result);
                }

                // One point per record: each iteration appends one value to every column of every
                // series, and one label when labels are enabled.
                while (!dataHandler.EOF())
                {
                    // When labels are enabled, xItems gets one entry per record, matching the
                    // number of values in each series.
                    if (expressions.labelExpression != null)
                    {
                        object label;
                        context.Evaluate(expressions.labelExpression.Expression, null, out label);
                        target.xItems.Add(ToScriptValue(context, label));
                    }
                    for (int i = 0; i < seriesList.Count; i++)
                    {
                        ExpressionSet.SeriesExpressionInfo info = expressions.seriesExpressions[i];
                        // The single episode created above for source series i.
                        SeriesData seriesData = target.seriesResults[firstResult + i].dataSeries[0];
                        if (info.xExpression != null)
                            AddEvaluatedExpression(context, info.xExpression.Expression, seriesData.columns[1]);
                        // The first Y value goes to column 0, which is why the loop below writes Y
                        // expression j to column j + 1.
                        AddEvaluatedExpression(context, info.yExpressions[0].Expression, seriesData.columns[0]);
                        for (int j = 1; j < info.yExpressions.Length; j++)
                            AddEvaluatedExpression(context, info.yExpressions[j].Expression, seriesData.columns[j + 1]);
                    }
                    // Advancing is unconditional, so every record up to EOF contributes one point.
                    dataHandler.MoveNext();
                }
            }
        }

        /// <summary>
        /// Walks the records of the report's current data scope.
        /// </summary>
        private class BookmarkChartBuilder : RecordChartBuilder
		{
			public override void Build(FlexChartField item, ChartData target, bool withLabel)
			{
				// This is the report's live handler, whose position BuildFromRecords changes.
				DataHandler dataHandler = item.ParentReport.CurrentDataScope.DataHandler;
				// The using block disposes the holder even when BuildFromRecords throws.
				using (BookmarkHolder h = new BookmarkHolder(dataHandler))
				{
					BuildFromRecords(item, dataHandler, target, withLabel);
                }
			}
        }
        /// <summary>
        /// Walks the records of a separate data source, opened only for the length of the build.
        /// </summary>
        private class DataSourceChartBuilder : RecordChartBuilder
        {
            public DataSource dataSource;

            public override void Build(FlexChartField item, ChartData target, bool withLabel)
            {
                FlexReport parent = item.ParentReport;

                // Opened before the scope is pushed and closed after it is popped, in reverse
                // order, so expressions never see a closed source.
                dataSource.Open(null);
                try
                {
                    DataScope scope = new DataHandlerDataScope(dataSource.DataHandler, dataSource, dataSource.Name);
                    // Pushing the scope makes series expressions evaluate against this source's
                    // fields.
                    parent.PushDataScope(scope);

                    try
                    {
                        BuildFromRecords(item, scope.DataHandler, target, withLabel);
                    }
                    finally
                    {
                        // Popped even when building throws, so the report's scope stack stays
                        // balanced.
                        parent.PopDataScope();
                    }
                }
                finally
                {
                    dataSource.Close();
                }
            }
        }
        /// <summary>
        /// Builds points from a tree of groups: each leaf category group is one X point, and each
        /// distinct combination of series group values becomes its own episode per source series.
        /// Build's arguments are kept in fields for use by the recursion.
        /// </summary>
        private class GroupChartBuilder : ChartDataBuilder
        {
            private ChartData target;
            private FlexChartField item;
            private DataHandler dataHandler;
            private FlexReport parent;
            private ReportScriptContextBase context;

            /// <summary>
            /// withLabel is not consulted; this builder always adds X labels, and
            /// PrepareDataRecordsets always runs it first.
            /// </summary>
            public override void Build(FlexChartField item, ChartData target, bool withLabel)
            {
                this.target = target;
                this.item = item;
                this.parent = this.item.ParentReport;

                // When the field has its own data source, that source is opened and pushed as the
                // scope; otherwise the current scope is used and its position saved as a bookmark.
                DataSource dataSource = this.item.GetDataSource();
                if (dataSource != null)
                    dataSource.Open(null);
                try
                {
                    // Stays -1 when a data source was pushed; then the finally block pops the
                    // scope instead of restoring the bookmark.
                    int bookmark = -1;
                    if (dataSource != null)
                    {
                        DataScope scope = new DataHandlerDataScope(dataSource.DataHandler, dataSource, dataSource.Name);
                        this.parent.PushDataScope(scope);
                    }
                    else
                        bookmark = this.parent.CurrentDataScope.DataHandler.GetBookmark();
                    // Whichever setup was chosen above, the finally block undoes the same one.
                    try
                    {
                        this.context = parent.ScriptContext;
                        this.dataHandler = this.parent.CurrentDataScope.DataHandler;

                        // Category groups first, then series groups; the levels in the tree follow
                        // this order.
                        GroupDefList xGroups = CreateGroups();
                        // Groups the current scope's records; a null or empty result produces no
                        // labels and no series results at all.
                        GroupNodeList groupTree = this.dataHandler.Group(xGroups, this.context);

                        // With no groups produced, BuildFlexChart later finds no result for these
                        // series and skips them.
                        if (groupTree != null && groupTree.Count > 0)
                        {
                            // if there is no category groups (but there are seires groups),
                            // we should prepare xItems for pieces of main report
                            if (this.item.CategoryGroups.Count <= 0)
                                this.target.xItems.Add(ToScriptValue(this.context, null));

                            // parents and sortKeys hold, per level, the value and sort key of the
                            // node currently visited; the recursion overwrites them in place.
                            object[] parents = new object[xGroups.Count];
                            SeriesData.SortKey[] sortKeys = new SeriesData.SortKey[xGroups.Count];
                            // Each top-level node starts a depth-first walk, so leaf categories
                            // are added to xItems in tree order.
                            for (int i = 0; i < groupTree.Count; ++i)
                                PrepareRecursively(0, groupTree[i], parents, sortKeys);

                            // sort series points
                            var comparer = new GroupSortComparer { scriptContext = this.context };
                            // Only the episodes inside each series are reordered; xItems keep tree
                            // order. List.Sort is not stable, so episodes with equal keys may
                            // change order.
                            foreach (SeriesResult seriesItem in this.target.seriesResults)
                                seriesItem.dataSeries.Sort(comparer);
                        }
                    }
                    finally
                    {
                        // Mirrors the setup: pop the pushed scope, or move the current handler
                        // back to the saved record.
                        if (dataSource != null)
                            this.parent.PopDataScope();
                        else
                            this.parent.CurrentDataScope.DataHandler.SetBookmark(bookmark);
                    }
                }
                finally
                {
                    if (dataSource != null)
                        dataSource.Close();
                }
            }

            /// <summary>
            /// Turns the field's groups into grouping definitions; SortExpression falls back to
            /// GroupExpression when it is empty, so groups sort by their own values.
            /// </summary>
            private GroupDefList CreateGroups()
            {
                GroupDefList xGroups = new GroupDefList();
                // Category groups occupy levels 0 to CategoryGroups.Count - 1.
                foreach (DataGroup group in this.item.CategoryGroups)
                    xGroups.Add(
                        new GroupDef()
                        {
                            Source = group,
                            GroupName = group.Name,
                            Expression = group.GroupExpression,
                            Sorting = group.Sort,
                            SortExpression = string.IsNullOrEmpty(group.SortExpression) ? group.GroupExpression : group.SortExpression,
                            FilterExpression = group.FilterExpression,
                            FilterOutValue = group.FilterOutName
                        });
                // Series groups follow at the levels after the category groups.
                foreach (DataGroup group in this.item.SeriesGroups)
                    xGroups.Add(
                        new GroupDef()
                        {
                            Source = group,
                            GroupName = group.Name,
                            Expression = group.GroupExpression,
                            Sorting = group.Sort,
                            SortExpression = string.IsNullOrEmpty(group.SortExpression) ? group.GroupExpression : group.SortExpression,
                            FilterExpression = group.FilterExpression,
                            FilterOutValue = group.FilterOutName
                        });
                return xGroups;
            }

            /// <summary>
            /// Finds the episode whose groupValues equal the current series group values, which
            /// start at parents[seriesLevel]. With one category and two series groups, parents
            /// ["Q1","East","Red"] match an episode holding ["East","Red"].
            /// </summary>
            private SeriesData GetSeriesData(List<SeriesData> seriesData, object[] parents, int seriesLevel)
            {
                foreach (SeriesData item in seriesData)
                {
                    int episodeEnd = 0;
                    // Counts matching values from the start; the loop stops at the first mismatch.
                    for (episodeEnd = 0; episodeEnd < item.groupValues.Length; episodeEnd++)
                    {
                        if (!C1.Document.Utils.AreObjectsEqual(item.groupValues[episodeEnd], parents[seriesLevel + episodeEnd]))
                            break;
                    }
                    // All values matched; with no series groups groupValues is empty, so the first
                    // episode matches and each series keeps a single episode.
                    if (episodeEnd >= item.groupValues.Length)
                        return item; // episode was found
                }
                // Null tells the caller to create a new episode.
                return null;
            }

            /// <summary>
            /// Depth-first walk of the group tree: records this level's value and sort key, adds an
            /// X label at the last category level, evaluates the series at the last level, and
            /// otherwise recurses into the children.
            /// </summary>
            private void PrepareRecursively(int level, GroupNode node, object[] parents, SeriesData.SortKey[] sortKeys)
            {
                DataGroup group;
                // Levels past the category groups index into the series groups.
                if (level < this.item.CategoryGroups.Count)
                    group = this.item.CategoryGroups[level];
                else
                    group = this.item.SeriesGroups[level - this.item.CategoryGroups.Count];

                // Pushed so that expressions evaluated at this level see the current group; popped
                // in the finally block below.
                GroupDataScope scope = new GroupDataScope(group, group.Name, node, dataHandler);
                this.context.PushDataScope(scope);
                try
                {
                    // Stored before any label or series work, which reads the whole parents array.
                    parents[level] = node.Value;
                    // The key pairs this group's sort expression value with its sort direction.
                    sortKeys[level] = new SeriesData.SortKey { sortValue = node.SortExpressionValue, sort = group.Sort };

                    // One X label per leaf category node; with no category groups this level is -1
                    // and never reached, and the single placeholder label from Build is used
                    // instead.
                    if (level == this.item.CategoryGroups.Count - 1) // last category group
                    {
                        if (string.IsNullOrEmpty(this.item.XLabelExpression)) // labels are calculated from groups
                        {
                            // Labels join the category values with " - ", so values "East" and
                            // "North" give "East - North".
                            string xCategory = this.context.ValueToString(parents[0]);
                            for (int i = 1; i < this.item.CategoryGroups.Count; ++i)
                                xCategory += c_CategoryLabelsDelimiter + this.context.ValueToString(parents[i]);
                            this.target.xItems.Add(ToScriptValue(this.context, xCategory));
                        }
                        else // xexpr
                        {
                            // The label expression is evaluated with the handler on the group's
                            // first record and the group scope pushed.
                            this.dataHandler.SetBookmark(node.List.GetFirstRecord());
                            object val;
                            this.context.Evaluate(this.item.XLabelExpression, string.Empty, out val);
                            // The value is turned into a string before ToScriptValue, so
                            // expression labels are always strings.
                            this.target.xItems.Add(ToScriptValue(this.context, this.context.ValueToString(val)));
                        }
                    }

                    // The last level overall; with no series groups it equals the last category
                    // level, so the label block above and this block both run on the same node.
                    if (level == this.item.CategoryGroups.Count + this.item.SeriesGroups.Count - 1) // last series group
                    {
                        // Moves to the group's first record so that Y expressions are evaluated
                        // with the handler there and this group's scope pushed.
                        this.dataHandler.SetBookmark(node.List.GetFirstRecord());
                        for (int i = 0; i < seriesList.Count; ++i)
                        { // evaluate series if exist
                            FlexChart.Series sourceSeries = seriesList[i];
                            // Results are shared across leaves, so a series result is created the
                            // first time any leaf reaches this series.
                            SeriesResult seriesItem = this.target.seriesResults.Find(result => result.series == sourceSeries);
                            if (seriesItem == null)
                            {
                                seriesItem = new SeriesResult { series = sourceSeries };
                                this.target.seriesResults.Add(seriesItem);
                            }
                            // Reset runs before the series label is read for this leaf.
                            sourceSeries.ResetState();

                            string name = sourceSeries.Label.Value;

                            // find new or already created episode
                            SeriesData episode = GetSeriesData(seriesItem.dataSeries, parents, this.item.CategoryGroups.Count);
                            // A new episode is needed the first time a combination of series group
                            // values occurs for this series.
                            if (episode == null)
                            {
                                // create new episode
                                episode = new SeriesData();
                                // form the episode
                                object[] points = new object[this.item.SeriesGroups.Count];
                                // Only the series group part of the sort keys is kept, since
                                // episodes are ordered by series group values alone.
                                SeriesData.SortKey[] sorts = new SeriesData.SortKey[this.item.SeriesGroups.Count];
                                // Copies the series group slice of parents and sortKeys; when
                                // there are no series groups both arrays are empty.
                                for (int j = 0; j < points.Length; ++j)
                                {
                                    points[j] = parents[j + this.item.CategoryGroups.Count];
                                    sorts[j] = sortKeys[j + this.item.CategoryGroups.Count];
                                }
                                // These values are what GetSeriesData compares against on later
                                // leaves.
                                episode.groupValues = points;
                                episode.sortKeys = sorts;
                                // create the resulting series
                                episode.documentSeries = sourceSeries is FlexChart.RadarSeries
                                    ? new flexChart.RadarSeries()
                                    : new flexChart.Series();
                                // The calculator is copied only for trend line series; for others
                                // it is set to null.
                                episode.documentSeries.TrendLineCalculator = (sourceSeries as FlexChart.TrendLine)?.TrendLineCalculator;

                                // Without a series label, the name comes from the series group
                                // values joined by " - " (["East","Red"] gives "East - Red"), and
                                // failing that from the Y expression.
                                if (string.IsNullOrEmpty(name))
                                {
                                    // custom name
                                    if (this.item.SeriesGroups.Count > 0)
                                    {
                                        // Starts at the first series group level and appends each
                                        // later level.
                                        name = this.context.ValueToString(parents[this.item.CategoryGroups.Count]);
                                        for (int j = this.item.CategoryGroups.Count + 1; j < parents.Length; ++j)
                                            name += c_SeriesLabelsDelimiter + this.context.ValueToString(parents[j]);
                                    }
                                    // Covers both the case of no series groups and an empty joined
                                    // name.
                                    if (string.IsNullOrEmpty(name)) // name by yExpression
                                        name = ExtractName(sourceSeries.YExpression);
                                }
                                // begin series setting up
                                episode.documentSeries.Hyperlink = sourceSeries.Hyperlink.Build();
                                // put in default series settings
                                sourceSeries.CopyTo(episode.documentSeries);
                                // Set after CopyTo, so the name chosen here is the one the
                                // document series keeps.
                                episode.documentSeries.Text = name;

                                // Same layout as the record builders: column 0 is the first Y,
                                // column 1 is X, and further Y columns follow.
                                episode.columns.Add(new ValueColumn());
                                // The grouping builder never fills the X column; it stays empty
                                // and typed Number.
                                episode.columns.Add(new ValueColumn { dataType = DataType.Number });
                                // One extra column per additional Y expression, at indices 2 and
                                // up.
                                for (int j = 1; j < sourceSeries.YExpressions.Length; ++j)
                                    episode.columns.Add(new ValueColumn());

                                // save created episode
                                seriesItem.dataSeries.Add(episode);
                            }

                            // NaN for data points absent in current episode
                            while (episode.columns[0].values.Count < this.target.xItems.Count - 1)
                            {
                                // xItems.Count - 1 is the index of the current category. An
                                // episode first seen at the third category (xItems.Count of 3, no
                                // values yet) gets two NaN values, and its real value then lands
                                // at index 2; extra Y columns are padded in step.
                                episode.columns[0].values.Add(double.NaN);
                                for (int j = 1; j < sourceSeries.YExpressions.Length; ++j)
                                    episode.columns[j + 1].values.Add(double.NaN);
                            }

                            // Evaluated once per leaf with the group scope pushed, giving one
                            // value per category for this episode.
                            AddEvaluatedString(this.context, sourceSeries.YExpressions[0], episode.columns[0]);
                            for (int j = 1; j < sourceSeries.YExpressions.Length; ++j)
                                AddEvaluatedString(this.context, sourceSeries.YExpressions[j], episode.columns[j + 1]);
                        }
                        // Leaf nodes have no child groups to visit, so the walk stops here; the
                        // finally block still pops the scope.
                        return;
                    }

                    // For levels above the leaf, the node's list holds its child group nodes.
                    GroupNodeList children = (GroupNodeList)node.List;
                    for (int i = 0; i < children.Count; ++i)
                        PrepareRecursively(level + 1, children[i], parents, sortKeys);
                }
                finally
                {
                    this.context.PopDataScope();
                }
            }

            /// <summary>
            /// Orders episodes by their series group sort keys, level by level; levels whose sort
            /// is None are skipped.
            /// </summary>
            private class GroupSortComparer : IComparer<SeriesData>
            {
                public ReportScriptContextBase scriptContext;

                /// <summary>
                /// The sort direction is read from x; both episodes share the same groups, so their
                /// directions match level by level.
                /// </summary>
                public int Compare(SeriesData x, SeriesData y)
                {
                    // With no series groups sortKeys is empty and every pair compares equal.
                    for (int i = 0; i < x.sortKeys.Length; ++i)
                        if (x.sortKeys[i].sort != SortEnum.None)
                        {
                            // The first level with a difference decides the order.
                            int cmp = scriptContext.ScriptEngine.Compare(x.sortKeys[i].sortValue, y.sortKeys[i].sortValue);
                            if (cmp != 0)
                            {
                                // Descending flips the sign: keys (Ascending "East", Descending 5)
                                // against (Ascending "East", Descending 9) tie at level 0, then 5
                                // against 9 gives a negative result, flipped to positive, so the 9
                                // episode comes first.
                                if (x.sortKeys[i].sort == SortEnum.Descending)
                                    cmp = -cmp;
                                return cmp;
                            }
                        }
                    // All sorted levels are equal.
                    return 0;
                }
            }
        }

        /// <summary>
        /// Routes each series to a builder, runs the builders into one ChartData, and decides which
        /// builder supplies the X labels.
        /// </summary>
        private ChartData PrepareDataRecordsets()
        {
            GroupChartBuilder aggregateExporter = null;
            BookmarkChartBuilder mainTableExp = null;
            List<DataSourceChartBuilder> nestedExporters = null;

			// Grouping applies when either group collection is non-empty.
			bool aggregating = this.CategoryGroups.Count > 0 || this.SeriesGroups.Count > 0;

            // Every series must have Y expressions; otherwise the build stops with an error naming
            // the series.
            foreach (var series in this.Series)
            {
                if (!series.HasYExpressions)
                    throw new Exception(string.Format(Strings.FlexChartSeriesYExpressionsNotSpecified, series.Name));
                // Only series with neither their own data source nor an X expression are grouped;
                // a series with an X expression always goes to a record builder.
                if (aggregating && string.IsNullOrEmpty(series.DataSourceName) && string.IsNullOrEmpty(series.XExpression))
                {
                    if (aggregateExporter == null)
                        aggregateExporter = new GroupChartBuilder();
                    aggregateExporter.seriesList.Add(series);
                }
                else if (!string.IsNullOrEmpty(series.DataSourceName))
                {
                    // The named source is looked up in the report; a missing name stops the build
                    // with an error.
                    DataSource renderDataSource = this.ParentReport.DataSources.FindByName(series.DataSourceName);
                    if (renderDataSource == null)
                        throw new Exception(string.Format(Strings.FlexChartSeriesDataSourceNotFound, series.DataSourceName, series.Name));
                    AddNestedExporter(ref nestedExporters, renderDataSource, series);
                }
                else
                {
                    // Without a named source, the field's own data source is used if it has one,
                    // otherwise the current scope's records.
                    DataSource dataSource = GetDataSource();
                    if (dataSource != null)
                        AddNestedExporter(ref nestedExporters, dataSource, series);
                    else
                    {
                        // One builder walks the current scope for all such series.
                        if (mainTableExp == null)
                            mainTableExp = new BookmarkChartBuilder();
                        mainTableExp.seriesList.Add(series);
                    }
                }
            }

            // All builders append to this one instance, in the fixed order below.
            var cache = new ChartData();
            // The grouping builder runs first and always supplies labels.
            if (aggregateExporter != null)
                aggregateExporter.Build(this, cache, true);

            // The current-scope builder supplies labels only if no grouping builder ran.
            if (mainTableExp != null)
                mainTableExp.Build(this, cache, aggregateExporter == null);

            if (nestedExporters != null)
            {
                // Nested sources add labels only when no other builder ran. Only the first
                // nested source appends its labels to the xItems list.
                bool withLabel = aggregateExporter == null && mainTableExp == null;
                foreach (DataSourceChartBuilder exp in nestedExporters)
                {
                    exp.Build(this, cache, withLabel);
                    // After the first nested source, later ones add points but no labels.
                    withLabel = false;
                }
            }

            return cache;
        }

        /// <summary>
        /// Creates the list on first use and keeps one builder per data source, so series that
        /// share a source are built in one pass over its records.
        /// </summary>
        private void AddNestedExporter(ref List<DataSourceChartBuilder> exporters, DataSource dataSource, FlexChart.Series series)
        {
            if (exporters == null)
                exporters = new List<DataSourceChartBuilder>();
            // Sources are compared with ==, and a match reuses the existing builder.
            DataSourceChartBuilder exporter = exporters.Find(item => item.dataSource == dataSource);
            if (exporter == null)
            {
                exporter = new DataSourceChartBuilder { dataSource = dataSource };
                exporters.Add(exporter);
            }
            exporter.seriesList.Add(series);
        }

        #endregion

        /// <summary>
        /// Returns the shared static table that handles this field's own properties.
        /// </summary>
        protected override IC1PropsTable GetPropsTable()
        {
            return propsTable;
        }

        /// <summary>
        /// Base work runs first, then each series in collection order gets its own AfterRender
        /// call.
        /// </summary>
        protected internal override void AfterRender()
        {
            base.AfterRender();
            foreach (FlexChart.Series s in series)
                s.AfterRender();
        }

        /// <summary>
        /// Base work runs first, then each series is reset in collection order.
        /// </summary>
        protected internal override void ResetState()
        {
            base.ResetState();
            foreach (FlexChart.Series s in series)
                s.ResetState();
        }

        /// <summary>
        /// Returns a fresh default FlexChartField, so the result is always of this exact type.
        /// </summary>
        protected internal override ReportObject CreateSame()
        {
            return new FlexChartField();
        }

        /// <summary>
        /// Copies every property of this field from another FlexChartField; for any other source
        /// only the base properties are copied.
        /// </summary>
        public override void AssignFrom(ReportObject source, bool assignName)
        {
            base.AssignFrom(source, assignName);
            FlexChartField field = source as FlexChartField;
            // Non-FlexChartField sources stop here, after the base copy.
            if (field == null)
                return;
            // Collections and sub-objects are filled through their own AssignFrom, so this field
            // keeps its own instances.
            categoryGroups.AssignFrom(field.categoryGroups);
            seriesGroups.AssignFrom(field.SeriesGroups);
            series.AssignFrom(field.series);
            xLabelExpression = field.xLabelExpression;
            axisX.AssignFrom(field.axisX);
            axisY.AssignFrom(field.axisY);
            dataLabel.AssignFrom(field.dataLabel);
            options.AssignFrom(field.options);
            // Plain values are copied directly.
            plotMargin = field.plotMargin;
            rotated = field.rotated;
            stacking = field.stacking;
            chartType = field.chartType;
        }

        #region Public API
        /// <summary>
        /// Specifies the collection of category groups which provide labels for X-Axis.
        /// </summary>
        [C1Category("Data")]
		[C1Description("FlexChartField.CategoryGroups", "The collection of category groups which provide labels for X-Axis.")]
		public DataGroupCollection CategoryGroups
		{
			// Read-only: the collection instance is fixed and only its contents change.
			get { return categoryGroups; }
		}

		/// <summary>
		/// Specifies the collection of optional series group for extra levels of data.
		/// </summary>
		[C1Category("Data")]
		[C1Description("FlexChartField.SeriesGroups", "The collection of optional series group for extra levels of data.")]
		public DataGroupCollection SeriesGroups
		{
			get { return seriesGroups; }
		}

		/// <summary>
		/// Specifies the collection of series.
		/// </summary>
		[C1Category("Data")]
		[C1Description("FlexChartField.Series", "The collection of series.")]
		public SeriesCollection Series
		{
			get { return series; }
		}

		/// <summary>
		/// Specifies an expression used to generate labes on X axis.
		/// </summary>
		[C1Category("Data")]
		[C1Description("FlexChartField.XLabelExpression", "Specifies an expression used to generate labes on X axis.")]
		public string XLabelExpression
		{
			get { return xLabelExpression; }
			// Assigning the current value does nothing; any change raises OnPropertyChanged.
			set
			{
				if (xLabelExpression == value)
				{
					return;
				}
				xLabelExpression = value;
				OnPropertyChanged();
			}
		}
		#endregion

		#region Chart API
		/// <summary>
		/// Specifies the chart x-axis.
		/// </summary>
		[C1Category("Chart")]
		[C1Description("FlexChartField.AxisX", "Specifies the chart x-axis.")]
		public C1.Report.FlexChart.Axis AxisX { get { return axisX; } }
		/// <summary>
		/// Specifies the chart y-axis.
		/// </summary>
		[C1Category("Chart")]
		[C1Description("FlexChartField.AxisY", "Specifies the chart y-axis.")]
		public C1.Report.FlexChart.Axis AxisY { get { return axisY; } }

		/// <summary>
		/// Specifies the chart data label.
		/// </summary>
		[C1Category("Chart")]
		[C1Description("FlexChartField.DataLabel", "Specifies the chart data label.")]
		public FlexChart.DataLabel DataLabel { get { return dataLabel; } }
        /// <summary>
        /// Specifies various chart options.
        /// </summary>
        [C1Category("Chart")]
        [C1Description("FlexChartField.Options", "Specifies various chart options.")]
         public C1.Report.FlexChart.ChartOptions Options { get { return options; } }

        /// <summary>
        /// Specifies the plot area margin.
        /// </summary>
        [C1Category("Chart")]
		[C1Description("FlexChartField.PlotMargin", "Specifies the plot area margin.")]
		public Thickness PlotMargin
		{
			get { return plotMargin; }
			// Equality uses the Thickness == operator, so assigning an equal margin raises no
			// change notification.
			set
			{
				if (plotMargin == value)
				{
					return;
				}
				plotMargin = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Specifies a value indicating whether to flip the axes so that X is vertical and Y is horizontal.
		/// </summary>
		[DefaultValue(false)]
		[C1Category("Chart")]
		[C1Description("FlexChartField.Rotated", "Specifies a value indicating whether to flip the axes so that X is vertical and Y is horizontal.")]
        public bool Rotated
		{
			get { return rotated; }
			set
			{
				if (rotated == value)
				{
					return;
				}

				rotated = value;
				OnPropertyChanged();
			}
		}

        /// <summary>
        /// Specifies the data stacking.
        /// </summary>
        [DefaultValue(Stacking.None)]
        [C1Category("Chart")]
        [C1Description("FlexChartField.Stacking", "Specifies the data stacking.")]
        public virtual Stacking Stacking
        {
            get { return stacking; }
            set
            {
                if (stacking == value)
                {
                    return;
                }

                stacking = value;
                OnPropertyChanged();
            }
        }

		/// <summary>
		/// Specifies the chart type.
		/// </summary>
		[DefaultValue(ChartType.Column)]
		[C1Category("Chart")]
		[C1Description("FlexChartField.ChartType", "Specifies the chart type.")]
		public ChartType ChartType
		{
			get { return chartType; }
			set
			{
				if (chartType == value)
				{
					return;
				}
				chartType = value;
				OnPropertyChanged();
			}
		}
        #endregion API

        /// <summary>
        /// Copies the visual settings into a document chart; dst must be a flexChart.Chart, or the
        /// cast throws InvalidCastException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void BuildChartVisualProps(flexChart.ChartBase dst)
        {
            base.BuildChartVisualProps(dst);
            // The base settings are applied before the cast, so they are already set if the cast
            // fails.
            flexChart.Chart fcDst = (flexChart.Chart)dst;

            // Axes, options and data label copy themselves onto the target's existing sub-objects.
            AxisX.CopyTo(fcDst.AxisX);
            AxisY.CopyTo(fcDst.AxisY);
            Options.CopyTo(fcDst.Options);
            DataLabel.CopyTo(fcDst.DataLabel);
            fcDst.PlotMargin = PlotMargin;
            fcDst.Stacking = stacking;
			fcDst.Rotated = Rotated;
            fcDst.ChartType = chartType;
        }
		/// <summary>
		/// Prepares data, then fills res, or a new chart when res is null, with X labels and
		/// document series, and applies visual settings last.
		/// </summary>
		protected override flexChart.IDrawAndHitTest BuildFlexChart(flexChart.Chart res)
        {
            // Runs every data builder; routing and expression errors thrown there end chart
            // creation.
            ChartData preparedData = PrepareDataRecordsets();

            // An existing chart is reused and its series are cleared, so a rebuild does not
            // duplicate series.
            flexChart.Chart target = res ?? new flexChart.Chart();
			target.XItems = preparedData.xItems;
            // Cleared before adding, so target.Series holds only the episodes built in this pass.
            target.Series.Clear();

            // creating chart itself
            foreach (FlexChart.Series s in Series)
            {
                // Output follows the order of the Series collection, with each series' episodes in
                // their sorted order.
                SeriesResult preparedData_s = preparedData.seriesResults.Find(item => item.series == s);
                // Series with no prepared result, such as grouped series when grouping produced no
                // data, add nothing.
                if (preparedData_s == null)
                    continue;
                // Each episode becomes its own document series.
                foreach (SeriesData episode in preparedData_s.dataSeries)
                {
                    target.Series.Add(episode.documentSeries);
                    // Columns keep their layout: first Y, X, then extra Y values.
                    foreach (var dataArrays in episode.columns)
                    {
                        // A column with no type becomes Number, and an empty column gets null
                        // Values instead of an empty array.
                        var column = new flexChart.SeriesColumn()
                        {
                            DataType = dataArrays.dataType == null ? DataType.Number : dataArrays.dataType.Value,
                            Values = dataArrays.values.Count > 0 ? dataArrays.values.ToArray() : null
                        };
                        episode.documentSeries.Columns.Add(column);
                    }
                }
            }

            // Visual settings are applied after the series are added.
            BuildChartVisualProps(target);
            return target;
        }

        #region Serialization

        /// <summary>
        /// Registers a write and a read delegate per property; readers fill the field's existing
        /// collections and sub-objects in place.
        /// </summary>
        internal class ChartPropsTable<T0> : FlexChartFieldBase.PropsTable<T0> where T0 : FlexChartField
        {
            private const string CategoryGroupsTag = "CategoryGroups";
            private const string SeriesGroupsTag = "SeriesGroups";
            private const string SeriesTag = "Series";
            private const string XLabelExpressionTag = "XLabelExpression";
            private const string AxisXTag = "AxisX";
            private const string AxisYTag = "AxisY";
            private const string DataLabelTag = "DataLabel";
            private const string OptionsTag = "Options";
            private const string PlotMarginTag = "PlotMargin";
            private const string RotatedTag = "Rotated";
            private const string StackingTag = "Stacking";
            private const string ChartTypeTag = "ChartType";

            /// <summary>
            /// The write guards skip empty collections and sub-objects that report nothing to save.
            /// </summary>
            public ChartPropsTable()
            {
                // Category groups are written only when the collection has at least one group.
                base.RegisterProp("CategoryGroups",
                    (w, o) =>
					{
						// HasCategoryGroups is the same check the field exposes for serialization.
						if (o.HasCategoryGroups())
							w.WriteCollection("CategoryGroups", o.categoryGroups, false, false, false, true);
					},
                    (r, o) =>
                    {
                        r.ReadCollection(o.categoryGroups);
                    });
                base.RegisterProp("SeriesGroups",
                    (w, o) =>
                    {
                        if (o.HasSeriesGroups())
                            w.WriteCollection("SeriesGroups", o.seriesGroups, false, false, false, true);
                    },
                    (r, o) =>
                    {
                        r.ReadCollection(o.seriesGroups);
                    });
                base.RegisterProp("Series",
                    (w, o) =>
                    {
                        if (o.HasSeries())
                            w.WriteCollection("Series", o.series, false, false, false, true);
                    },
                    (r, o) =>
                    {
                        r.ReadCollection(o.series);
                    });
                // The X label expression is written only when it is not null or empty.
                base.RegisterProp(XLabelExpressionTag,
                    (w, o) =>
                    {
                        w.WriteIfNotNullOrEmpty(XLabelExpressionTag, o.xLabelExpression);
                    },
                    (r, o) =>
                    {
                        // The read replaces the stored expression directly, without raising a
                        // property change.
                        o.xLabelExpression = r.ReadString();
                    });

                // Each sub-object is written only when its own ShouldSerialize says so.
                base.RegisterProp("AxisX",
                    (w, o) =>
                    {
                        if (o.ShouldSerializeAxisX())
                            w.WriteObject("AxisX", o.axisX, false, false);
                    },
                    (r, o) =>
                    {
                        // The existing axis instance is filled in place, keeping its owner link.
                        r.ReadObject(o.axisX);
                    });

                base.RegisterProp("AxisY",
                    (w, o) =>
                    {
                        if (o.ShouldSerializeAxisY())
                            w.WriteObject("AxisY", o.axisY, false, false);
                    },
                    (r, o) =>
                    {
                        r.ReadObject(o.axisY);
                    });

                base.RegisterProp("DataLabel",
                    (w, o) =>
                    {
                        if (o.ShouldSerializeDataLabel())
                            w.WriteObject("DataLabel", o.dataLabel, false, false);
                    },
                    (r, o) => r.ReadObject(o.dataLabel));

                base.RegisterProp("Options",
                    (w, o) =>
                    {
                        if (o.ShouldSerializeOptions())
                            w.WriteObject("Options", o.options, false, false);
                    },
                    (r, o) => r.ReadObject(o.options));

                // The default margin is passed to the writer together with the current value.
                base.RegisterProp("PlotMargin",
                    (w, o) => w.WriteThickness("PlotMargin", o.plotMargin, plotMarginDefault),
                    (r, o) => o.plotMargin = r.ReadThickness());

                #region Rotated
                // Rotated, Stacking and ChartType are written with their defaults: RotatedDefault
                // for Rotated, and the same None and Column values as the other two constants.
                base.RegisterProp("Rotated",
                    (w, o) => w.WriteBool(RotatedTag, o.rotated, RotatedDefault),
                    (r, o) => o.rotated = r.ReadBool());
                #endregion

                // Stacking is read straight into the field, bypassing the virtual Stacking
                // property.
                base.RegisterProp("Stacking",
                    (w, o) => w.WriteEnum("Stacking", o.stacking, Stacking.None),
                    (r, o) => o.stacking = r.ReadEnum<Stacking>());

                base.RegisterProp("ChartType",
                    (w, o) => w.WriteEnum("ChartType", o.chartType, ChartType.Column),
                    (r, o) => o.chartType = r.ReadEnum<ChartType>());
            }
        }

        #endregion
    }
}
