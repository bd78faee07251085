using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using C1.Chart;
using C1.Document;
using C1.Document.Serialization;
using C1.Document.FlexChart;
using BColor = System.Drawing.Color;

namespace C1.Report.FlexChart
{
    /// <summary>
    /// Represents a series of values in which you are interested.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily", Justification = "Purpose is to show defaults.")]
    public class Series : ChartNamedObject, IScriptContextProvider, IChartAxis
    {
        #region Fields

        private const SeriesVisibility DefaultVisibility = SeriesVisibility.Visible;
        /// <summary>
        /// The description gives this size in twips, so the default is 150 twips.
        /// </summary>
        private const double DefaultSymbolSize = 150d;
        private const SymbolMarker DefaultSymbolMarker = SymbolMarker.Dot;

        /// <summary>
        /// One static table serves every Series instance.
        /// </summary>
        private static readonly SeriesPropsTable<Series> propsTable = new SeriesPropsTable<Series>();

        private string dataSourceName;
        private string xExpression;
        private ScriptStringValue label;
        private SeriesVisibility visibility;
        private SymbolMarker symbolMarker;
        private ChartStyle style;
        private ChartStyle altStyle;
        private ChartStyle symbolStyle;
        private ReportHyperlink hyperlink;
        /// <summary>
        /// Null means the series follows the chart's type.
        /// </summary>
        private C1.Chart.ChartType? chartType = DefaultChartType;
        private double symbolSize = DefaultSymbolSize;

        #region Properties

        #region YExpressions

        /// <summary>
        /// Internal value corresponding to the YExpressions property.
        /// Do not use directly, call the YExpressions property instead.
        /// </summary>
        private string[] yExpressions;

        /// <summary>
        /// Determines whether the YExpressions property should be persisted.
        /// </summary>
        /// <returns>True if the property was changed, false otherwise.</returns>
        internal bool ShouldSerializeYExpressions()
        {
            // A null array and an empty array both count as unset, so neither is written.
            return yExpressions != null && yExpressions.Length > 0;
        }

        /// <summary>
        /// Resets the YExpressions property to its default value.
        /// </summary>
        internal void ResetYExpressions()
        {
            this.yExpressions = null;
        }

        /// <summary>
        /// Gets or sets the list of expressions used to obtain y data values
        /// used to plot points on the chart.
        /// <para></para> 
        /// Use this property when you need to define multiple y values of a series.
        /// If you do not need to use multiple y values - use <see cref="YExpression" /> property instead.
        /// <para></para> 
        /// The first value in the list corresponds to <see cref="YExpression"/>, the second one to <see cref="Y1Expression"/>,
        /// the third one to <see cref="Y2Expression"/> and the fourth one to <see cref="Y3Expression"/>.
        /// </summary>
        public string[] YExpressions
        {
            get
            {
                return this.yExpressions;
            }
            set
            {
                // This compares array references. Assigning the same array instance after editing
                // its items raises no change.
                if (this.yExpressions == value)
                {
                    return;
                }
                else
                {
                    this.yExpressions = value;
                }
                this.OnPropertyChanged();
            }
        }

        #endregion

        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Series"/> class.
        /// </summary>
        public Series()
        {
            // These owned objects are created once and never replaced. Loading, AssignFrom and
            // CopyTo all work on them in place. Setting Owner lets a change inside them reach this
            // series.
            this.label = new ScriptStringValue { Owner = this };
            // Each style starts with this series as owner. Its font parent is set later, in
            // SetOwner.
            this.style = new ChartStyle(this, null);
            this.altStyle = new ChartStyle(this, null);
            this.symbolStyle = new ChartStyle(this, null);
            this.hyperlink = new ReportHyperlink { Owner = this };
        }
        #endregion

        #region Methods

        #region DataSourceName

        /// <summary>
        /// An empty string counts as no data source name, the same as null.
        /// </summary>
        internal bool HasDataSourceName()
        {
            return !string.IsNullOrEmpty(this.dataSourceName);
        }

        #endregion

        #region XExpression

        /// <summary>
        /// An empty XExpression counts as unset, the same as null.
        /// </summary>
        internal bool HasXExpression()
        {
            return !string.IsNullOrEmpty(this.xExpression);
        }

        internal void ResetXExpression()
        {
            this.xExpression = null;
        }

        #endregion

        #region ChartType

        /// <summary>
        /// This default is null, so only a series with an explicit type writes one.
        /// </summary>
        private static readonly C1.Chart.ChartType? DefaultChartType = null;

        /// <summary>
        /// Determines whether the ChartType property should be persisted.
        /// </summary>
        /// <returns>True if the property was changed, false otherwise.</returns>
        internal bool ShouldSerializeChartType()
        {
            // Any non-null value is saved, even one that matches the chart's own type.
            return ChartType != null;
        }

        /// <summary>
        /// Resets the ChartType property to its default value.
        /// </summary>
        internal void ResetChartType()
        {
            this.chartType = null;
        }

        #endregion

        #region Style

        /// <summary>
        /// Determines whether the Style property should be persisted.
        /// </summary>
        /// <returns>True if the property was changed, false otherwise.</returns>
        internal bool ShouldSerializeStyle()
        {
            return this.style.ShouldSerialize();
        }

        /// <summary>
        /// Resets the Style property to its default value.
        /// </summary>
        internal void ResetStyle()
        {
            this.style.ResetStyle();
        }
        #endregion

        #region AltStyle

        /// <summary>
        /// Determines whether the AltStyle property should be persisted.
        /// </summary>
        /// <returns>True if the property was changed, false otherwise.</returns>
        internal bool ShouldSerializeAltStyle()
        {
            return this.altStyle.ShouldSerialize();
        }

        /// <summary>
        /// Resets the AltStyle property to its default value.
        /// </summary>
        internal void ResetAltStyle()
        {
            this.altStyle.ResetStyle();
        }
        #endregion

        #region SymbolStyle

        /// <summary>
        /// Determines whether the SymbolStyle property should be persisted.
        /// </summary>
        /// <returns>True if the property was changed, false otherwise.</returns>
        internal bool ShouldSerializeSymbolStyle()
        {
            return this.symbolStyle.ShouldSerialize();
        }

        /// <summary>
        /// Resets the SymbolStyle property to its default value.
        /// </summary>
        internal void ResetSymbolStyle()
        {
            this.symbolStyle.ResetStyle();
        }
        #endregion

        #region Hyperlink

        /// <summary>
        /// Determines whether the Hyperlink property should be persisted.
        /// </summary>
        /// <returns>True if the property was changed, false otherwise.</returns>
        internal bool ShouldSerializeHyperlink()
        {
            return this.hyperlink.ShouldSerialize();
        }

        /// <summary>
        /// Resets the Hyperlink property to its default value.
        /// </summary>
        internal void ResetHyperlink()
        {
            this.hyperlink.Reset();
        }
        #endregion

        #region YExpressions

        private string GetYExpression(int index)
        {
            // A missing array or a too-short one reads as null. For example, Y2Expression on a
            // one-item array returns null instead of throwing.
            if (this.yExpressions != null &&
                this.yExpressions.Length > index)
            {
                return this.yExpressions[index];
            }
            return null;
        }

        private void SetYExpression(int index, string value)
        {
            if (this.yExpressions == null)
            {
                // With no array yet, setting index 2 creates a three-item array. Indexes 0 and 1
                // are null until they are set.
                this.yExpressions = new string[index + 1];
            }
            else if (this.yExpressions.Length <= index)
            {
                // The array grows to exactly index + 1 and keeps its existing items. For example,
                // a two-item array given Y3Expression (index 3) becomes four items long, and index
                // 2 stays null.
                string[] expanded = new string[index + 1];
                for (int i = 0; i < this.yExpressions.Length; i++)
                {
                    expanded[i] = this.yExpressions[i];
                }

                this.yExpressions = expanded;
            }
            // Change is raised only when the slot's string value differs. Growing the array by
            // itself raises nothing.
            if (this.yExpressions[index] != value)
            {
                this.yExpressions[index] = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        #region Serializtion

        /// <summary>
        /// Gets the properties table.
        /// This function allows derived classes to add their own properties to the serialization table.
        /// </summary>
        /// <returns>Returns this object's property table.</returns>
        internal override IC1PropsTable GetPropsTable()
        {
            // Every instance returns the same shared table.
            return Series.propsTable;
        }

        /// <summary>
        /// The table is generic over T so that types derived from Series can reuse these
        /// registrations and add their own.
        /// </summary>
        internal class SeriesPropsTable<T> : ChartNamedObject.NamedObjectPropsTable<T> where T : Series
        {
            private const string YExpressionsProp = "YExpressions";
            private const string DataSourceNameProp = "DataSourceName";
            private const string XExpressionProp = "XExpression";
            private const string LabelProp = "Label";
            private const string ChartTypeProp = "ChartType";
            private const string VisibilityProp = "Visibility";
            private const string SymbolSizeProp = "SymbolSize";
            private const string SymbolMarkerProp = "SymbolMarker";
            private const string StyleProp = "Style";
            private const string AltStyleProp = "AltStyle";
            private const string SymbolStyleProp = "SymbolStyle";
            private const string HyperlinkProp = "Hyperlink";

            public SeriesPropsTable()
            {
                // Each property name is bound to a pair of writer and reader delegates. The reader
                // for a name fills the matching field of the series being loaded.
                RegisterProp(YExpressionsProp,
                    new C1PropsTable<T>.WriteDelegate((w, o) =>
                    {
                        if (o.ShouldSerializeYExpressions())
                        {
                            // The backing field is written directly, so the save never goes
                            // through the YExpressions getter.
                            w.WriteCollection(YExpressionsProp, (ICollection)o.yExpressions, false, false, false, true);
                        }
                    }),
                    new C1PropsTable<T>.ReadDelegate((r, o) =>
                    {
                        // Loading replaces the whole array with what was read, so an empty saved
                        // list gives a zero-length array rather than null.
                        List<string> items = new List<string>();
                        r.ReadCollection((IList)items, (Type)null);
                        o.yExpressions = items.ToArray();
                    }));
                RegisterProp(DataSourceNameProp,
                    new C1PropsTable<T>.WriteDelegate((w, o) => w.WriteIfNotNullOrEmpty(DataSourceNameProp, o.dataSourceName)),
                    new C1PropsTable<T>.ReadDelegate((r, o) => o.dataSourceName = r.ReadString()));
                RegisterProp(XExpressionProp,
                    new C1PropsTable<T>.WriteDelegate((w, o) => w.WriteIfNotNullOrEmpty(XExpressionProp, o.xExpression)),
                    new C1PropsTable<T>.ReadDelegate((r, o) => o.xExpression = r.ReadString()));
                RegisterProp(LabelProp,
                    new C1PropsTable<T>.WriteDelegate((w, o) =>
                    {
                        // Label, styles and hyperlink are written only when they report something
                        // worth saving.
                        if (o.label.ShouldSerialize(null))
                        {
                            w.WriteObject(LabelProp, (IC1Serializable)o.label, false, false);
                        }
                    }),
                    new C1PropsTable<T>.ReadDelegate((r, o) => r.ReadObject((object)o.label, (Type)null)));
                RegisterProp(ChartTypeProp,
                    new C1PropsTable<T>.WriteDelegate((w, o) =>
                    {
                        if (o.ShouldSerializeChartType())
                        {
                            // ChartType is written only when it is non-null. On load, the absent
                            // entry leaves null, which means the chart's own type is used.
                            w.WriteNullableEnum<C1.Chart.ChartType>(ChartTypeProp, o.chartType);
                        }
                    }),
                    new C1PropsTable<T>.ReadDelegate((r, o) => o.chartType = r.ReadNullableEnum<C1.Chart.ChartType>()));
                RegisterProp(VisibilityProp,
                    new C1PropsTable<T>.WriteDelegate((w, o) => w.WriteEnum<SeriesVisibility>(VisibilityProp, o.visibility, DefaultVisibility)),
                    new C1PropsTable<T>.ReadDelegate((r, o) => o.visibility = r.ReadEnum<SeriesVisibility>()));
                RegisterProp(SymbolSizeProp,
                    new C1PropsTable<T>.WriteDelegate((w, o) => w.WriteDouble(SymbolSizeProp, o.symbolSize, DefaultSymbolSize)),
                    new C1PropsTable<T>.ReadDelegate((r, o) => o.symbolSize = r.ReadDouble()));
                RegisterProp(SymbolMarkerProp,
                    new C1PropsTable<T>.WriteDelegate((w, o) => w.WriteEnum<SymbolMarker>(SymbolMarkerProp, o.symbolMarker, DefaultSymbolMarker)),
                    new C1PropsTable<T>.ReadDelegate((r, o) => o.symbolMarker = r.ReadEnum<SymbolMarker>()));
                RegisterProp(StyleProp,
                    new C1PropsTable<T>.WriteDelegate((w, o) =>
                    {
                        if (o.ShouldSerializeStyle())
                        {
                            w.WriteObject(StyleProp, (IC1Serializable)o.style, false, false);
                        }
                    }),
                    new C1PropsTable<T>.ReadDelegate((r, o) => r.ReadObject((object)o.style, (Type)null)));
                RegisterProp(AltStyleProp,
                    new C1PropsTable<T>.WriteDelegate((w, o) =>
                    {
                        if (o.ShouldSerializeAltStyle())
                        {
                            w.WriteObject(AltStyleProp, (IC1Serializable)o.altStyle, false, false);
                        }
                    }),
                    new C1PropsTable<T>.ReadDelegate((r, o) => r.ReadObject((object)o.altStyle, (Type)null)));
                RegisterProp(SymbolStyleProp,
                    new C1PropsTable<T>.WriteDelegate((w, o) =>
                    {
                        if (o.ShouldSerializeSymbolStyle())
                        {
                            w.WriteObject(SymbolStyleProp, (IC1Serializable)o.symbolStyle, false, false);
                        }
                    }),
                    new C1PropsTable<T>.ReadDelegate((r, o) => r.ReadObject((object)o.symbolStyle, (Type)null)));
                RegisterProp(HyperlinkProp,
                    new C1PropsTable<T>.WriteDelegate((w, o) =>
                    {
                        if (o.ShouldSerializeHyperlink())
                        {
                            w.WriteObject(HyperlinkProp, (IC1Serializable)o.hyperlink, false, false);
                        }
                    }),
                    new C1PropsTable<T>.ReadDelegate((r, o) => r.ReadObject((object)o.hyperlink, (Type)null)));
            }
        }

        #endregion

        /// <summary>
        /// After each render, the label is deinitialised and the hyperlink is told that rendering
        /// has ended.
        /// </summary>
        internal virtual void AfterRender()
        {
            this.label.Deinit();
            this.hyperlink.AfterRender();
        }

        /// <summary>
        /// The evaluated values of the label and hyperlink are cleared, so the next run evaluates
        /// their expressions again.
        /// </summary>
        internal virtual void ResetState()
        {
            this.label.ResetValue();
            this.hyperlink.ResetValue();
        }

        // this class overrides SetOwner to connect the SeriesStyle objects to the font holder of the
        // containing Field. This is a temporary solution until we find a better mechanism of sharing
        // state between an owner object and its owned objects.
        protected override void SetOwner(object value)
        {
            // The base owner is set first because Field is resolved through the new owner.
            base.SetOwner(value);
            // Field is null when the series is not inside a SeriesCollection, or when that
            // collection's owner is not a chart field. The style fonts then lose their parent.
            FontHolder font = (this.Field == null ? null : this.Field.Font);
            this.style.Font.Parent = font;
            this.altStyle.Font.Parent = font;
            this.symbolStyle.Font.Parent = font;
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Creates a new <see cref="Series"/> from this one.
        /// </summary>
        /// <returns>A new <see cref="Series"/>.</returns>
        public override object CreateSame()
        {
            return new Series();
        }

        /// <summary>
        /// Copies data from one series to another
        /// </summary>
        /// <param name="source">series to copy from</param>
        public override void AssignFrom(object source)
        {
            // A source that is not a Series is ignored and nothing is copied.
            Series src = source as Series;
            if (src == null)
            {
                return;
            }
            // The array is cloned because SetYExpression writes into it in place. A shared array
            // would let setting Y1Expression on one series change the other as well.
            this.yExpressions = src.yExpressions == null ? null : (string[])src.yExpressions.Clone();
            this.dataSourceName = src.dataSourceName;
            this.xExpression = src.xExpression;
            // The label, styles and hyperlink copy into the existing instances, so their owners
            // stay this series.
            this.label.AssignFrom(src.label);
            this.chartType = src.chartType;
            this.visibility = src.visibility;
            this.symbolSize = src.symbolSize;
            this.symbolMarker = src.symbolMarker;
            this.style.AssignFrom((object)src.style);
            this.altStyle.AssignFrom((object)src.altStyle);
            this.symbolStyle.AssignFrom((object)src.symbolStyle);
            this.hyperlink.AssignFrom(src.hyperlink);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void CopyTo(C1.Document.FlexChart.Series dst)
        {
            // Only appearance and chart type go to the rendered series. Expressions, label and
            // hyperlink are not copied here. A null ChartType is passed on as null.
            dst.ChartType = this.ChartType;
            this.style.CopyTo(dst.Style);
            this.altStyle.CopyTo(dst.AltStyle);
            this.symbolStyle.CopyTo(dst.SymbolStyle);
            dst.SymbolMarker = this.SymbolMarker;
            dst.SymbolSize = this.SymbolSize;
            dst.Visibility = this.Visibility;
        }
        #endregion

        #region Public Properties

        public override FlexChartFieldBase Field
        {
            get
            {
                SeriesCollection parent = this.Owner as SeriesCollection;
                // Two steps lead from the series to its chart field: first the collection, then
                // the collection's owner.
                FlexChartFieldBase field = parent == null ? null : ((OwnedCollectionBase<Series>)parent).Owner as FlexChartFieldBase;
                return field;
            }
        }

        /// <summary>
        /// Gets or sets the series' data source.
        /// </summary>
        /// <remarks>
        /// Use this property when you do not want to use the main data source (<see cref="FlexChartField.DataSourceName"/>).
        /// </remarks>
        [C1Category("Data")]
        [C1Description("FlexChartSeries.DataSource", "The series's data source. The default is to use the chart's data source.")]
        public string DataSourceName
        {
            get
            {
                return this.dataSourceName;
            }
            set
            {
                // A plain string comparison is used here, so null and an empty string count as
                // different values.
                if (this.dataSourceName == value)
                {
                    return;
                }
                this.dataSourceName = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets an expression used to generate category values that are used to plot points
        /// on the chart with the same index on any axis.
        /// </summary>
        /// <remarks>
        /// <para></para>
        /// The values of the data series element. The DataSource should return at least
        /// one field of appropriate value type when this member is bound.
        /// </remarks>
        [C1Category("Data")]
        [C1Description("FlexChartSeries.XExpression", "Specifies an expression used to obtain X data.")]
        public string XExpression
        {
            get
            {
                return this.xExpression;
            }
            set
            {
                if (this.xExpression == value)
                {
                    return;
                }
                this.xExpression = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Series"/> has <see cref="YExpressions"/> array is not null and not empty.
        /// </summary>
        /// <returns>Value indicating whether <see cref="YExpressions"/>.</returns>
        [Browsable(false)]
        public bool HasYExpressions
        {
            get
            {
                // This uses the same test as ShouldSerializeYExpressions: null or zero length
                // means none.
                return yExpressions != null && yExpressions.Length > 0;
            }
        }

        /// <summary>
        /// Gets or sets an expression used to generate y data values that are used to plot points
        /// on the chart.
        /// </summary>
        /// <remarks>
        /// <para></para>
        /// The values of the data series element. The DataSource should return at least
        /// one field of appropriate value type when this member is bound.
        /// </remarks>
        [C1Category("Data")]
        [C1Description("FlexChartSeries.YExpression", "Specifies an expression used to obtain Y data.")]
        public string YExpression
        {
            get
            {
                // YExpression is item 0 of YExpressions. Reading it never creates the array.
                return this.GetYExpression(0);
            }
            set
            {
                // Setting item 0 creates the array when it is missing.
                this.SetYExpression(0, value);
            }
        }

        /// <summary>
        /// Gets or sets an expression used to generate y1 data values
        /// used to plot points on the chart with the same index on any axis with Name different from empty.
        /// </summary>
        /// <remarks>
        /// <para></para>
        /// The values of the data series element. The DataSource should return at least
        /// one field of appropriate value type when this member is bound.
        /// <para></para> 
        /// Use this property when you need to define y1 value of a series.
        /// <para></para> 
        /// The value is stored as the item with index 1 in the
        /// <see cref="C1.Report.FlexChart.Series.YExpressions" /> array.
        /// </remarks>
        [C1Category("Additional")]
        [C1Description("FlexChartSeries.Y1Expression", "Specifies an expression used to obtain Y1 data for Hi-Lo, Hi-Lo-Open-Close, Candle and Bubble charts.")]
        public string Y1Expression
        {
            get
            {
                return this.GetYExpression(1);
            }
            set
            {
                // Setting Y1 on a null array also creates a null item 0 before it.
                this.SetYExpression(1, value);
            }
        }

        /// <summary>
        /// Gets or sets an expression used to generate y2 data values
        /// used to plot points on the chart with the same index on any axis with Name different from empty.
        /// </summary>
        /// <remarks>
        /// <para></para>
        /// The values of the data series element. The DataSource should return at least
        /// one field of appropriate value type when this member is bound.
        /// <para></para> 
        /// Use this property when you need to define y2 value of a series.
        /// <para></para> 
        /// The value is stored as the item with index 2 in the
        /// <see cref="C1.Report.FlexChart.Series.YExpressions" /> array.
        /// </remarks>
        [C1Category("Additional")]
        [C1Description("FlexChartSeries.Y2Expression", "Specifies an expression used to obtain Y2 data for Hi-Lo, Hi-Lo-Open-Close and Candle charts.")]
        public string Y2Expression
        {
            get
            {
                return this.GetYExpression(2);
            }
            set
            {
                // Setting Y2 grows the array to three items when it is shorter.
                this.SetYExpression(2, value);
            }
        }

        /// <summary>
        /// Gets or sets an expression used to generate y3 data values
        /// used to plot points on the chart with the same index on any axis with Name different from empty.
        /// </summary>
        /// <remarks>
        /// <para></para>
        /// The values of the data series element. The DataSource should return at least
        /// one field of appropriate value type when this member is bound.
        /// <para></para> 
        /// Use this property when you need to define y3 value of a series.
        /// <para></para> 
        /// The value is stored as the item with index 3 in the
        /// <see cref="C1.Report.FlexChart.Series.YExpressions" /> array.
        /// </remarks>
        [C1Category("Additional")]
        [C1Description("FlexChartSeries.Y3Expression", "Specifies an expression used to obtain Y3 data for Hi-Lo, Hi-Lo-Open-Close and Candle charts.")]
        public string Y3Expression
        {
            get
            {
                return this.GetYExpression(3);
            }
            set
            {
                // Setting Y3 grows the array to four items when it is shorter.
                this.SetYExpression(3, value);
            }
        }

        /// <summary>
        /// Gets or sets a string or expression that names the series.
        /// </summary>
        [C1Category("Data")]
        [C1Description("FlexChartSeries.Label", "Text or expression yielding the label of the series.")]
        public ScriptStringValue Label
        {
            get
            {
                return this.label;
            }
            set
            {
                // Assigning the same instance does nothing. Otherwise SetProp takes over the given
                // value's settings and reports whether anything changed.
                if (ReferenceEquals(this.label, value))
                {
                    return;
                }
                if (this.label.SetProp(value))
                {
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the series's style.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("FlexChartSeries.Style", "Specifies the series style.")]
        public ChartStyle Style
        {
            get
            {
                return this.style;
            }
        }

        /// <summary>
        /// Gets the series's alternative style.
        /// </summary>
        /// <remarks>
        /// Alternative style is used when <see cref="FlexChart.UseAltStyle"/> is set to <c>true</c>.
        /// </remarks>
        [C1Category("Appearance")]
        [C1Description("FlexChartSeries.AltStyle", "Specifies the series alternative style.")]
        public ChartStyle AltStyle
        {
            get
            {
                return this.altStyle;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the chart type of the series.
        /// </summary>
        /// <remarks>
        /// Use this property in combo charts to draw each series in different way.
        /// <para/>
        /// This value is <c>null</c> by default indicating that the <see cref="FlexChart.ChartType">parent FlexChart.</see> type should be used.
        /// Set it to a non-null value to override that setting.
        /// </remarks>
        [C1Category("Chart")]
        [C1Description("FlexChartSeries.ChartType", "Specifies the series chart type.")]
        public C1.Chart.ChartType? ChartType
        {
            get
            {
                return chartType;
            }
            set
            {
                // Comparing nullable values here treats null as equal only to null.
                if (this.chartType == value)
                {
                    return;
                }
                this.chartType = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the series is visible or included in the legend.
        /// </summary>
        [DefaultValue(SeriesVisibility.Visible)]
        [C1Category("Appearance")]
        [C1Description("FlexChartSeries.Visibility", "Specifies the series visibility.")]
        public SeriesVisibility Visibility
        {
            get
            {
                return visibility;
            }
            set
            {
                if (this.visibility == value)
                {
                    return;
                }
                this.visibility = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the style used for series symbols.
        /// </summary>
        [C1Category("Symbol")]
        [C1Description("FlexChartSeries.SymbolStyle", "Specifies the series symbol style.")]
        public ChartStyle SymbolStyle
        {
            get
            {
                return this.symbolStyle;
            }
        }

        /// <summary>
        /// Gets or sets the size of the <see cref="SymbolMarker"/> elements.
        /// </summary>
        [DefaultValue(DefaultSymbolSize)]
        [C1Category("Symbol")]
        [C1Description("FlexChartSeries.SymbolSize", "Specifies the size (in twips) of the symbols used to render this Series.")]
        public double SymbolSize
        {
            get
            {
                return this.symbolSize;
            }
            set
            {
                // Exact double comparison is used; any difference in the value raises a change.
                if (this.symbolSize == value)
                {
                    return;
                }
                this.symbolSize = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the shape of marker to use for each element of the series.
        /// </summary>
        [DefaultValue(SymbolMarker.Dot)]
        [C1Category("Symbol")]
        [C1Description("FlexChartSeries.SymbolMarker", "Specifies the shape of marker to use for each data point in the series.")]
        public SymbolMarker SymbolMarker
        {
            get
            {
                return this.symbolMarker;
            }
            set
            {
                if (this.symbolMarker == value)
                {
                    return;
                }
                this.symbolMarker = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the hyperlink associated with the series.
        /// </summary>
        [C1Category("Navigation")]
        [C1Description("FlexChartSeries.Hyperlink", "The hyperlink associated with the series.")]
        public ReportHyperlink Hyperlink
        {
            get
            {
                return this.hyperlink;
            }
            set
            {
            }
        }
        #endregion

        #region Implementation of IScriptContextProvider interface
        /// <summary>
        /// A change in an owned script value is raised as a change of this series.
        /// </summary>
        void IScriptContextProvider.OnChanged(object sender)
        {
            this.OnPropertyChanged();
        }

        C1.Report.ScriptEngine.ReportScriptContextBase IScriptContextProvider.ScriptContext
        {
            get
            {
                // Outside a report there is no script context, and null is returned.
                FlexReport report = this.ParentReport;
                return report != null ? report.ScriptContext : null;
            }
        }
        #endregion

    }
}
