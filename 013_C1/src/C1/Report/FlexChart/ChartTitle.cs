using C1.Document.FlexChart;
using C1.Document.Serialization;
using System;
using System.ComponentModel;
using System.Drawing;

namespace C1.Report.FlexChart
{
    /// <summary>
    /// The ChartTitle defines a title for the chart and provides related styling properties.
    /// </summary>
    public class ChartTitle : ChartObject, IChartAxis
    {
        /// <summary>
        /// Defaults are constants so the writers below can compare against them and skip unchanged
        /// values, and ResetToDefaults restores the same values.
        /// </summary>
        internal const bool DefaultBorder = false;
        internal const HorizontalAlignment DefaultHorizontalAlignment = HorizontalAlignment.Center;

        string _content;
        bool _border;
        ChartStyle _style;
        ChartStyle _borderStyle;
        /// <summary>
        /// Starts at the same value as DefaultHorizontalAlignment; keep the two in step or a new
        /// title would serialize an alignment it never set.
        /// </summary>
        HorizontalAlignment _align = HorizontalAlignment.Center;

        /// <summary>
        /// Requires a non-null field, since both styles read its Font; CreateSame passes this
        /// title's own field.
        /// </summary>
        internal ChartTitle(FlexChartFieldBase chartField)
        {
            this.Owner = chartField;
            // Text and border styles are separate instances, so changing one never affects the
            // other.
            _style = new ChartStyle(this, chartField.Font);
            _borderStyle = new ChartStyle(this, chartField.Font);
        }

        internal bool HasContent()
        {
            // Null and empty content are treated alike, so an empty title is neither written nor
            // counted as a change.
            return !string.IsNullOrEmpty(_content);
        }

        internal void ClearContent()
        {
            _content = null;
        }

        internal bool StyleShouldSerialize()
        {
            return _style.ShouldSerialize();
        }

        internal void ResetStyle()
        {
            _style.ResetStyle();
        }

        internal bool BorderStyleShouldSerialize()
        {
            return _borderStyle.ShouldSerialize();
        }

        internal void ResetBorderStyle()
        {
            _borderStyle.ResetStyle();
        }

        internal virtual bool ShouldSerialize()
        {
            // True when any value differs from its default, including nested styles; a title with
            // only a restyled border still gets saved.
            return HasContent() || _border != DefaultBorder || _align != DefaultHorizontalAlignment
                || _style.ShouldSerialize() || _borderStyle.ShouldSerialize();
        }

        internal virtual void ResetToDefaults()
        {
            // Content is cleared to null, not to an empty string; HasContent treats both as no
            // content.
            ClearContent();
            _border = DefaultBorder;
            _align = DefaultHorizontalAlignment;
            _style.ResetStyle();
            _borderStyle.ResetStyle();
        }

        internal override IC1PropsTable GetPropsTable()
        {
            return PropsTable;
        }

        /// <summary>Assigns values of another object to this one.</summary>
        /// <param name="source">The object to assign values from.</param>
        public override void AssignFrom(object source)
        {
            // A hard cast, so a source of another type throws instead of being ignored as
            // DataGroup and DataLabel do.
            var src = (ChartTitle)source;
            _content = src._content;
            _border = src._border;
            _align = src._align;
            // The styles are copied into the existing instances, so references handed out through
            // Style and BorderStyle stay valid.
            _style.AssignFrom(src._style);
            _borderStyle.AssignFrom(src._borderStyle);
        }

        /// <summary>Creates a copy of this instance.</summary>
        public override object CreateSame()
        {
            // Passes this title's field to a constructor that reads the field's Font.
            return new ChartTitle(Field);
        }

        /// <summary>
        /// Copy this object to the given destination.
        /// </summary>
        /// <param name="dst">Destination object.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CopyTo(C1.Document.FlexChart.ChartTitle dst)
        {
            // Copies into the document-side chart title; the styles are copied field by field into
            // the destination's own style objects.
            dst.Border = _border;
            _borderStyle.CopyTo(dst.BorderStyle);
            dst.Content = _content;
            dst.HorizontalAlignment = _align;
            _style.CopyTo(dst.Style);
        }

        /// <summary>Get the <see cref="FlexChartFieldBase"/> object the current object belong to.</summary>
        public override FlexChartFieldBase Field
        {
            get
            {
                return (FlexChartFieldBase)Owner;
            }
        }

        /// <summary>
        /// Gets or sets the title's content.
        /// </summary>
        public string Content
        {
            get { return _content; }
            set
            {
                // Assigning an equal value raises no change notification; this holds for every
                // setter below.
                if (_content == value) return;
                _content = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the title's surroundings should be surrounded with a border.
        /// </summary>
        [DefaultValue(DefaultBorder)]
        public bool Border
        {
            get { return _border; }
            set
            {
                if (_border == value) return;
                _border = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the title's Horizontal alignment.
        /// </summary>
        [DefaultValue(DefaultHorizontalAlignment)]
        public HorizontalAlignment HorizontalAlignment
        {
            get { return _align; }
            set
            {
                if (_align == value) return;
                _align = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The style for chart title text.
        /// </summary>
        public ChartStyle Style
        {
            get { return _style; }
        }

        /// <summary>
        /// Gets a value indicating the border's style with background color, stroke color and stroke width etc.
        /// </summary>
        public ChartStyle BorderStyle
        {
            get { return _borderStyle; }
        }

        private static readonly ChartTitlePropsTable PropsTable = new ChartTitlePropsTable();

        private class ChartTitlePropsTable : C1PropsTable<ChartTitle>
        {
            public ChartTitlePropsTable()
            {
                // Content is written only when non-empty; on load, a missing entry leaves the
                // current value untouched.
                RegisterProp(nameof(FlexChart.ChartTitle.Content),
                    delegate (C1WriterBase w, ChartTitle o) { if (o.HasContent()) w.WriteString(nameof(FlexChart.ChartTitle.Content), o._content); },
                    delegate (C1ReaderBase r, ChartTitle o) { o._content = r.ReadString(); }
                    );

                RegisterProp(nameof(FlexChart.ChartTitle.Border),
                    delegate (C1WriterBase w, ChartTitle o) { w.WriteBool(nameof(FlexChart.ChartTitle.Border), o._border, DefaultBorder); },
                    delegate (C1ReaderBase r, ChartTitle o) { o._border = r.ReadBool(); }
                    );

                RegisterProp(nameof(FlexChart.ChartTitle.HorizontalAlignment),
                    delegate (C1WriterBase w, ChartTitle o) { w.WriteEnum(nameof(FlexChart.ChartTitle.HorizontalAlignment), o._align, DefaultHorizontalAlignment); },
                    delegate (C1ReaderBase r, ChartTitle o) { o._align = r.ReadEnum<HorizontalAlignment>(); }
                    );

                // On load the style is read into the existing object rather than replaced,
                // matching how AssignFrom copies it.
                RegisterProp(nameof(FlexChart.ChartTitle.Style),
                    delegate (C1WriterBase w, ChartTitle o) { if (o.StyleShouldSerialize()) w.WriteObject(nameof(FlexChart.ChartTitle.Style), o._style); },
                    delegate (C1ReaderBase r, ChartTitle o) { r.ReadObject(o._style); }
                    );

                RegisterProp(nameof(FlexChart.ChartTitle.BorderStyle),
                    delegate (C1WriterBase w, ChartTitle o) { if (o.BorderStyleShouldSerialize()) w.WriteObject(nameof(FlexChart.ChartTitle.BorderStyle), o._borderStyle); },
                    delegate (C1ReaderBase r, ChartTitle o) { r.ReadObject(o._borderStyle); }
                    );
            }
        }
    }
}
