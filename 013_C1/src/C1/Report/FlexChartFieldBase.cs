/*
 * Abstract report field that holds chart settings (data source name, font, header, footer, legend,
 * plot style, tooltip text, palette), turns them into a render brick when the report is generated,
 * and saves and loads them through a property table. The constructor creates the owned sub-objects
 * once with this field as owner, and font edits are passed on as the field's own property changes.
 * During rendering, InternalBuildBrick calls BuildFlexChartBrick, which gets the chart content
 * from the derived class's BuildFlexChart, wraps it in render objects and sets their style parent
 * to a cached style built only when missing. If any step throws, an error-message brick is used in
 * its place. BuildChartVisualProps copies the visual settings onto a target chart, and
 * GetDataSource looks up the named data source in the parent report.
 */
using System;
using System.Collections.Generic;
using C1.Document;
using C1.Document.Serialization;
using C1.Report.FlexChart;
using C1.Report.Rendering;
using C1.Report.Serialization;
using Chart = C1.Chart;
using System.ComponentModel;

namespace C1.Report
{
    /// <summary>
    /// Defines the chart's content
    /// </summary>
    public abstract class FlexChartFieldBase : FieldBase, ChartStyleOwner
    {
        #region internals

        /// <summary>
        /// The enum's zero value. It is used both in the designer's DefaultValue attribute and as
        /// the default argument the Palette writer passes to WriteEnum.
        /// </summary>
        private const Chart.Palette DefaultPalette = default(Chart.Palette);
        /// <summary>
        /// The tooltip text counted as default. The _toolTipText initializer uses the same literal,
        /// so a new field starts with no tooltip to serialize.
        /// </summary>
        private const string DefToolTipText = "{value}";

        /// <summary>
        /// Compares against the default, so null or empty text also counts as set. The ToolTipText
        /// writer in PropsTable checks this before writing.
        /// </summary>
        internal bool HasToolTipText()
        {
            return ToolTipText != DefToolTipText;
        }

        /// <summary>
        /// Goes through the property setter, so a change notification is raised when the text
        /// actually changes.
        /// </summary>
        internal void ResetToolTipText()
        {
            ToolTipText = DefToolTipText;
        }

        #endregion

        #region private fields


        /// <summary>
        /// Null or empty means no named source: GetDataSource then returns null.
        /// </summary>
        string m_dataSourceName;
        /// <summary>
        /// Kept as the same instance for the field's whole life. The Font setter and AssignFrom
        /// copy values into it rather than replacing it, so the event subscription and the parent
        /// link survive.
        /// </summary>
        FontHolder m_font;
        /// <summary>
        /// Header, footer, legend and plot style are created once in the constructor with this
        /// field as owner. They are never replaced; copying and reading change them in place.
        /// </summary>
        ChartTitle m_header;
        ChartTitle m_footer;
        Legend m_legend;
        ChartStyle m_plotStyle;

        private string _toolTipText = "{value}";
        /// <summary>
        /// Starts at the enum default, which matches DefaultPalette.
        /// </summary>
        private Chart.Palette _reportPalette;

        #endregion

        #region ctor
        /// <summary>
        /// Creates an instance of the FlexChartFieldBase class.
        /// </summary>
        public FlexChartFieldBase()
        {
            // Created with no parent. The ParentReport setter later links it to the report's font.
            m_font = new FontHolder(null);
            // Passes any font edit on to the field's change notification.
            m_font.PropertyChanged += OnFontPropertyChanged;
            m_header = new ChartTitle(this);
            m_footer = new ChartTitle(this);
            m_legend = new Legend(this);
            // Must run after m_font is created, because the Font getter hands m_font to the plot
            // style.
            m_plotStyle = new ChartStyle(this, Font);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets The chart's data source.
        /// The default is to use the report's main data source.
        /// </summary>
        [C1Category("Data")]
        [C1Description("FlexChartFieldBase.DataSourceName", "The chart's data source. The default is to use the report's main data source.")]
        public string DataSourceName
        {
            get
            {
                return m_dataSourceName;
            }
            set
            {
                // Leaves the field unchanged and raises no notification when the same value is
                // assigned again.
                if (m_dataSourceName == value)
                    return;
                m_dataSourceName = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Specifies the default font used in the chart.
        /// </summary>
        [C1Category("Chart")]
        [C1Description("FlexChartFieldBase.Font", "The default font used in the chart.")]
        public FontHolder Font
        {
            get
            {
                return m_font;
            }
            set
            {
                // Copies the given value into the existing holder. When AssignFrom returns false,
                // no notification is raised.
                if (!m_font.AssignFrom(value))
                    return;

                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Speciflies the chart header.
        /// </summary>
        [C1Category("Chart")]
        [C1Description("FlexChartFieldBase.Header", "Specifies the chart header.")]
        public ChartTitle Header => m_header;

        /// <summary>
        /// Speciflies the chart footer.
        /// </summary>
        [C1Category("Chart")]
        [C1Description("FlexChartFieldBase.Footer", "Specifies the chart footer.")]
        public ChartTitle Footer => m_footer;

        /// <summary>
        /// Specifies the chart legend.
        /// </summary>
        [C1Category("Chart")]
        [C1Description("FlexChartFieldBase.Legend", "Specifies the chart legend.")]
        public Legend Legend => m_legend;

        /// <summary>
        /// Specifies the style of plot area (area inside axes).
        /// </summary>
        [C1Category("Chart")]
        [C1Description("FlexChartFieldBase.PlotStyle", "Specifies the style of plot area (area inside axes).")]
        public ChartStyle PlotStyle => m_plotStyle;

        /// <summary>
        /// Specifies the content of chart tooltip.
        /// </summary>
        [C1Category("Chart")]
        [C1Description("FlexChartFieldBase.ToolTipText", "Specifies the content of chart tooltip.")]
        internal string ToolTipText
        {
            get => _toolTipText;
            set
            {
                // Same guard as DataSourceName: notify only on a real change.
                if (_toolTipText == value)
                    return;
                _toolTipText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Specifies the chart palette.
        /// </summary>
        [DefaultValue(DefaultPalette)]
        [C1Category("Chart")]
        [C1Description("FlexChartFieldBase.Palette", "Specifies the chart palette.")]
        public Chart.Palette Palette
        {
            get => _reportPalette;
            set
            {
                // Same no-change guard as the other setters.
                if (_reportPalette == value)
                    return;
                _reportPalette = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region internal misc
        /// <summary>
        /// Uses the same null-or-empty rule as GetDataSource.
        /// </summary>
        internal bool HasDataSourceName()
        {
            return !string.IsNullOrEmpty(m_dataSourceName);
        }
        /// <summary>
        /// Sets the field directly, so unlike the property setter it raises no change notification.
        /// </summary>
        internal void ResetDataSourceName()
        {
            m_dataSourceName = null;
        }

        /// <summary>
        /// Each ShouldSerialize/Reset pair hands the check or the reset to the owned sub-object.
        /// The PropsTable writers for Header, Footer, Legend and PlotStyle use these checks to
        /// leave out objects in their default state.
        /// </summary>
        internal bool ShouldSerializeFont()
        {
            return m_font.ShouldSerialize();
        }
        internal void ResetFont()
        {
            m_font.Reset();
        }


        internal bool ShouldSerializeHeader()
        {
            return m_header.ShouldSerialize();
        }

        internal void ResetHeader()
        {
            m_header.ResetToDefaults();
        }

        internal bool ShouldSerializeFooter()
        {
            return m_footer.ShouldSerialize();
        }

        internal void ResetFooter()
        {
            m_footer.ResetToDefaults();
        }

        internal bool ShouldSerializeLegend()
        {
            return m_legend.ShouldSerialize();
        }
        internal void ResetLegend()
        {
            m_legend.Reset();
        }

        internal bool ShouldSerializePlotStyle()
        {
            return m_plotStyle.ShouldSerialize();
        }
        internal void ResetPlotStyle()
        {
            m_plotStyle.ResetStyle();
        }

        #endregion

        #region private

        /// <summary>
        /// Forwards the font's change as a plain property change for the field, dropping the sender
        /// and the event args.
        /// </summary>
        internal virtual void OnFontPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged();
        }

        /// <summary>
        /// Fills a new StyleKey through the inherited BuildStyleKey and lets the cache build the
        /// style from it. Every caller here first checks that the cache has no style, so the style
        /// is built lazily.
        /// </summary>
        void BuildStyle()
        {
            StyleKey key = new StyleKey();
            BuildStyleKey(key);
            m_StyleCache.BuildStyle(key);
        }

        /// <summary>
        /// Creates the chart brick, wraps the chart in a render object and a fragment, copies the
        /// split settings and bounds, and sets the render object's style parent to the cached
        /// style.
        /// </summary>
        FlexChartFieldBrick BuildFlexChartBrick()
        {
            FlexChartFieldBrick res = new FlexChartFieldBrick(this);
            // Passing null leaves it to the derived class to create the chart it returns.
            var chart = BuildFlexChart(null);
            res.RenderFlexChart = new RenderFlexChart();
            res.RenderFlexChart.Chart = chart;
            // The fragment is built from the render object just created, so both must be in place
            // before the brick is used.
            res.RenderFragmentFlexChart = new RenderFlexChartFragment(res.RenderFlexChart);
            res.SplitHorzBehavior = SplitHorzBehavior;
            res.SplitVertBehavior = SplitVertBehavior;
            if (m_StyleCache.Style == null)
            {
                BuildStyle();
            }
            res.RenderFlexChart.Style.Parents = m_StyleCache.Style;
            res.Bounds = m_RenderBounds;
            return res;
        }
        #endregion

        #region overrides

        /// <summary>
        /// Creates the chart content.
        /// </summary>
        /// <param name="res">Chart to build into</param>
        protected abstract C1.Document.FlexChart.IDrawAndHitTest BuildFlexChart(C1.Document.FlexChart.Chart res);


        /// <inheritdoc/>
        protected override AutoSizeBehavior GetDefAutoWidth()
        {
            // Charts are not auto-sized by default in either direction, and by default are never
            // split across pages.
            return AutoSizeBehavior.None;
        }

        /// <inheritdoc/>
        protected override AutoSizeBehavior GetDefAutoHeight()
        {
            return AutoSizeBehavior.None;
        }

        /// <inheritdoc/>
        protected override SplitBehavior GetDefSplitHorzBehavior()
        {
            return SplitBehavior.Never;
        }

        /// <inheritdoc/>
        protected override SplitBehavior GetDefSplitVertBehavior()
        {
            return SplitBehavior.Never;
        }

        /// <summary>
        /// Can be overloaded in base class so that you can return the
        /// desired content auto height versus the specified one.
        /// </summary>
        /// <param name="width"></param>
        /// <returns></returns>
        protected override double GetContentAutoHeight(double width)
        {
            // Returns the current client size, so auto-sizing leaves the chart's size as it is.
            return GetClientHeight();
        }

        /// <summary>
        /// Can be overloaded in base class so that you can return the
        /// desired content auto width versus the specified one.
        /// </summary>
        /// <param name="height"></param>
        /// <returns></returns>
        protected override double GetContentAutoWidth(double height)
        {
            return GetClientWidth();
        }

        /// <summary>
        /// Can be overloaded in child class so that you can calculate your own
        /// content size outside normal rendering. The rendered sieze may differ
        /// in rare instances, in which case it will overlap with neighbour fields.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        protected override void GetContentAutoSize(out double width, out double height)
        {
            // Same rule as the single-direction overrides: the content size is the client size.
            width = GetClientWidth();
            height = GetClientHeight();
        }

        #endregion

        #region overrides: rendering


        /// <summary>
        /// Builds the brick that renders the chart.
        /// </summary>
        /// <param name="subSectionBrick"></param>
        protected override FieldBrickBase InternalBuildBrick(SubSectionBrick subSectionBrick)
        {
            FieldBrickBase result;
            // Any exception from building the chart or its style is caught. It is turned into an
            // error brick that names this field, so the report still renders.
            try
            {
                result = BuildFlexChartBrick();
                if (m_StyleCache.Style == null)
                {
                    BuildStyle();
                }
                result.RenderObject.Style.Parents = m_StyleCache.Style;
            }
            catch (Exception err)
            {
                // The localized message is followed by two line breaks and then formatted with the
                // field's Name.
                result = ParentReport.BuildErrorMessageBrick(
                    this,
                    string.Format(Strings.FlexChartCanNotRender + "\r\n\r\n",
                    Name),
                    err);
            }
            // setup sizes and "snap" behavior
            subSectionBrick.RenderObject.ChildObjects.Add(result.RenderObject);
            // Both the render object and its fragment are attached to the subsection, whether the
            // chart brick or the error brick was built.
            subSectionBrick.RenderFragment.ChildFragments.Add(result.RenderFragment);
            // Applied again here so that the error brick also gets the field's split behavior and
            // bounds.
            result.SplitHorzBehavior = SplitHorzBehavior;
            result.SplitVertBehavior = SplitVertBehavior;
            result.Bounds = m_RenderBounds;
            return result;
        }

        protected override void InternalRefreshBrick(FieldBrickBase brick)
        {
            // Does something only for chart bricks and only when the cached style is missing. It
            // rebuilds the style and sets it as the parent again; otherwise the brick is left as
            // it is.
            if (brick is FlexChartFieldBrick bt && m_StyleCache.Style == null)
            {
                BuildStyle();
                bt.RenderObject.Style.Parents = m_StyleCache.Style;
            }
        }

        /// <summary>
        /// Builds visal chart properties.
        /// </summary>
        /// <param name="dst">Destination chart</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void BuildChartVisualProps(C1.Document.FlexChart.ChartBase dst)
        {
            // Copies header, footer, legend, plot style and palette onto the target. Font, tooltip
            // text and data source name are not copied here.
            Header.CopyTo(dst.Header);
            Footer.CopyTo(dst.Footer);
            Legend.CopyTo(dst.Legend);
            PlotStyle.CopyTo(dst.PlotStyle);
            dst.Palette = _reportPalette;
        }

        #endregion

        protected DataSource GetDataSource()
        {
            // A null or empty name returns null instead of doing a lookup.
            if (string.IsNullOrEmpty(m_dataSourceName))
                return null;

            // Needs ParentReport to be set. A name that is set but not found throws, with the name
            // in the message.
            DataSource source = ParentReport.DataSources.FindByName(m_dataSourceName);
            if (source == null)
                throw new Exception(string.Format(Strings.FlexChartDataSourceNotFound, m_dataSourceName));

            return source;
        }

        /// <inheritdoc/>
        public override void AssignFrom(ReportObject source, bool assignName)
        {
            // The base class copies its part first. Chart settings are copied only when the source
            // is also a chart field; otherwise only the base part is taken.
            base.AssignFrom(source, assignName);
            FlexChartFieldBase field = source as FlexChartFieldBase;
            if (field == null)
                return;
            // These fields are set directly, bypassing the property setters and their
            // notifications. The sub-objects are filled in place, so their owner links stay
            // intact.
            m_dataSourceName = field.m_dataSourceName;
            m_font.AssignFrom(field.m_font);
            m_header.AssignFrom(field.m_header);
            m_footer.AssignFrom(field.m_footer);
            m_legend.AssignFrom(field.m_legend);
            m_plotStyle.AssignFrom(field.m_plotStyle);
            _toolTipText = field._toolTipText;
            _reportPalette = field._reportPalette;
        }

        public override FlexReport ParentReport
        {
            get
            {
                return base.ParentReport;
            }
            [EditorBrowsable(EditorBrowsableState.Never)]
            set
            {
                base.ParentReport = value;
                // Links the font to the report's font, or clears the link when the report is null.
                m_font.Parent = value?.Font;
            }
        }

        #region Persistence

        /// <summary>
        /// Serialization support class.
        /// </summary>
        /// <typeparam name="T">Type of field which reads/writes properties.</typeparam>
        public new class PropsTable<T> : FieldBase.PropsTable<T> where T : FlexChartFieldBase
        {
            /// <summary>
            /// These strings are the names under which each value is written and read. Changing one
            /// changes the stored name.
            /// </summary>
            private const string prop_DataSourceName = "DataSourceName";
            private const string prop_Font = "Font";
            private const string prop_Header = "Header";
            private const string prop_Footer = "Footer";
            private const string prop_Legend = "Legend";
            private const string prop_PlotStyle = "PlotStyle";
            private const string prop_ToolTipText = "ToolTipText";
            private const string prop_Palette = "Palette";

            public PropsTable() : base()
            {
                // Writes the name only when it is not null or empty. The reader sets the field
                // without raising a notification.
                RegisterProp(prop_DataSourceName, (w, o) => w.WriteIfNotNullOrEmpty(prop_DataSourceName, o.m_dataSourceName),
                    (r, o) => o.m_dataSourceName = r.ReadString());

                // Font is read into the existing holder, so its subscription and parent link are
                // kept.
                RegisterProp(prop_Font, (w, o) => w.WriteFont(prop_Font, o.m_font),
                    (r, o) => r.ReadFont(o.m_font));

                // Header, Footer, Legend and PlotStyle are written only when their ShouldSerialize
                // check passes, and are read into the existing instances.
                RegisterProp(prop_Header, (w, o) => { if (o.ShouldSerializeHeader()) w.WriteObject(prop_Header, o.m_header, false, false); },
                    (r, o) => r.ReadObject(o.m_header, null));

                RegisterProp(prop_Footer, (w, o) => { if (o.ShouldSerializeFooter()) w.WriteObject(prop_Footer, o.m_footer, false, false); },
                    (r, o) => r.ReadObject(o.m_footer, null));

                RegisterProp(prop_Legend, (w, o) => { if (o.ShouldSerializeLegend()) w.WriteObject(prop_Legend, o.m_legend, false, false); },
                    (r, o) => r.ReadObject(o.m_legend, null));

                RegisterProp(prop_PlotStyle, (w, o) => { if (o.ShouldSerializePlotStyle()) w.WriteObject(prop_PlotStyle, o.m_plotStyle, false, false); },
                    (r, o) => r.ReadObject(o.m_plotStyle, null));

                // Written only when it differs from the default text. The reader assigns the field
                // directly, with no notification.
                RegisterProp(prop_ToolTipText, (w, o) => { if (o.HasToolTipText()) w.WriteString(prop_ToolTipText, o._toolTipText); },
                    (r, o) => o._toolTipText = r.ReadString());
                // DefaultPalette is passed to the writer as the default value; the reader parses
                // the enum back into the field.
                RegisterProp(prop_Palette, (w, o) => w.WriteEnum(prop_Palette, o._reportPalette, DefaultPalette),
                    (r, o) => o._reportPalette = r.ReadEnum<Chart.Palette>());
            }
        }

        #endregion

        #region ChartStyleOwner

        /// <summary>
        /// Gives the sub-objects, which hold this field as their style owner, a way back to the
        /// field through the interface.
        /// </summary>
        FlexChartFieldBase ChartStyleOwner.Field => this;

        #endregion
    }
}
