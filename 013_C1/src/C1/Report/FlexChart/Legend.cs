/*
 * Holds the legend settings of a FlexChart field: title, position, orientation and two styles
 * built from the field's font. A static props table serializes them. Each scalar is written
 * against its default constant, and the title and styles are written only when they carry
 * something. Styles are read back into the existing style objects. ShouldSerialize and Reset use
 * the same constants, so a reset legend reports nothing to serialize. AssignFrom copies between
 * report legends, and CopyTo pushes values onto a document-side legend. Setters raise
 * OnPropertyChanged only on a real change.
 */
using C1.Chart;
using System;
using System.ComponentModel;
using C1.Document.Serialization;

namespace C1.Report.FlexChart
{
    /// <summary>
    /// Provides a legend component.
    /// </summary>
    /// <remarks>
    /// The <see cref="Legend"/> provides a visual indicator for a FlexChart component.
    /// </remarks>
    public class Legend : ChartObject, IChartAxis
    {
        /// <summary>
        /// These defaults feed the field initializers, the DefaultValue attributes, the serializer,
        /// ShouldSerialize and Reset, so a change here moves all of them together.
        /// </summary>
        private const Position DEFAULT_POSITION = Position.Right;
        private const Orientation DEFAULT_ORIENTATION = Orientation.Auto;
        private ChartStyle _style;
        private ChartStyle _titleStyle;
        private string _title;
        private Orientation _orientation = DEFAULT_ORIENTATION;
        private Position _position = DEFAULT_POSITION;
        /// <summary>
        /// Both styles read fieldBase.Font, so a null field fails here; each style receives this
        /// legend as its first argument.
        /// </summary>
        internal Legend(FlexChartFieldBase fieldBase)
        {
            Owner = fieldBase;
            _style = new ChartStyle(this, fieldBase.Font);
            _titleStyle = new ChartStyle(this, fieldBase.Font);
        }

        #region Serialization        

        /// <summary>
        /// An empty string counts as no title, so "" is neither written nor enough to make
        /// ShouldSerialize return true.
        /// </summary>
        internal bool HasTitle()
        {
            return !string.IsNullOrEmpty(_title);
        }

        internal void ClearTitle()
        {
            _title = null;
        }

        internal bool HasStyle()
        {
            return _style.ShouldSerialize();
        }

        internal void ResetStyle()
        {
            _style.ResetStyle();
        }

        internal bool HasTitleStyle()
        {
            return _titleStyle.ShouldSerialize();
        }

        internal void ResetTitleStyle()
        {
            _titleStyle.ResetStyle();
        }

        /// <summary>
        /// Any single difference is enough. For example, with Position still Right, Orientation
        /// changed from Auto and no title or styles, the result is true.
        /// </summary>
        internal virtual bool ShouldSerialize()
        {
            return HasTitle() || _position != DEFAULT_POSITION || _orientation != DEFAULT_ORIENTATION
                || _style.ShouldSerialize() || _titleStyle.ShouldSerialize();
        }

        /// <summary>
        /// The title goes back to null rather than "". The styles are reset in place, so references
        /// obtained from Style and TitleStyle remain the live objects.
        /// </summary>
        internal virtual void Reset()
        {
            ClearTitle();
            _position = DEFAULT_POSITION;
            _orientation = DEFAULT_ORIENTATION;
            _style.ResetStyle();
            _titleStyle.ResetStyle();
        }

        /// <summary>
        /// One static table is shared by every Legend instance; the protected instance state lives
        /// only in the fields it reads and writes.
        /// </summary>
        private static readonly LegendPropsTable Props = new LegendPropsTable();

        internal override IC1PropsTable GetPropsTable() => Props;

        private class LegendPropsTable : C1PropsTable<Legend>
        {
            private const string TitleProp = "Title";
            private const string PositionProp = "Position";
            private const string OrientationProp = "Orientation";
            private const string StyleProp = "Style";
            private const string TitleStyleProp = "TitleStyle";

            public LegendPropsTable()
            {
                // The writer skips null or empty titles, while the reader stores whatever string
                // it is given.
                RegisterProp(TitleProp, (w, o) =>
                {
                    if (o.HasTitle())
                    {
                        w.WriteString(TitleProp, o._title);
                    }
                }, (r, o) => o._title = r.ReadString());
                // The default is passed to WriteEnum with the value, matching the DefaultValue
                // attribute on Position.
                RegisterProp(PositionProp,
                    (w, o) => w.WriteEnum(PositionProp, o._position, DEFAULT_POSITION),
                    (r, o) => o._position = r.ReadEnum<Position>());
                RegisterProp(OrientationProp,
                    (w, o) => w.WriteEnum(OrientationProp, o._orientation, DEFAULT_ORIENTATION),
                    (r, o) => o._orientation = r.ReadEnum<Orientation>());
                // ReadObject fills the existing _style instead of creating a new one, so the
                // object's owner and font binding from the constructor stay in place.
                RegisterProp(StyleProp, (w, o) =>
                {
                    if (o.HasStyle())
                    {
                        w.WriteObject(StyleProp, o._style, false, false);
                    }
                }, (r, o) => r.ReadObject(o._style, null));
                RegisterProp(TitleStyleProp, (w, o) =>
                {
                    if (o.HasTitleStyle())
                    {
                        w.WriteObject(TitleStyleProp, o._titleStyle, false, false);
                    }
                }, (r, o) => r.ReadObject(o._titleStyle, null));
            }
        }

        #endregion Serialization

        /// <inheritdoc skipif="Silverlight"/>
        public override void AssignFrom(object source)
        {
            // A source that is not a Legend throws InvalidCastException. Owner is not copied, so
            // this legend stays attached to its own field.
            Legend dObj = (Legend)source;
            _title = dObj._title;
            _position = dObj._position;
            _orientation = dObj._orientation;
            // The styles are assigned into this legend's own instances rather than shared with the
            // source.
            _style.AssignFrom(dObj._style);
            _titleStyle.AssignFrom(dObj._titleStyle);
        }

        /// <inheritdoc skipif="Silverlight"/>
        public override object CreateSame()
        {
            // The constructor reads fieldBase.Font, so the owning field is passed.
            return new Legend(Field);
        }

        /// <inheritdoc/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CopyTo(C1.Document.FlexChart.Legend dst)
        {
            // The backing fields are copied directly. The styles go into dst's existing Style and
            // TitleStyle objects, so dst must already have both.
            dst.Orientation = _orientation;
            dst.Position = _position;
            dst.Title = _title;
            _style.CopyTo(dst.Style);
            _titleStyle.CopyTo(dst.TitleStyle);
        }

        /// <summary>
        /// Gets the field.
        /// </summary>
        public override FlexChartFieldBase Field
        {
            get { return ((FlexChartFieldBase)Owner); }
        }

        /// <summary>
        /// Gets or sets the position of the legend in the chart.
        /// </summary>
        [DefaultValue(DEFAULT_POSITION)]
        public Position Position
        {
            get { return _position; }
            set
            {
                // Assigning the current value returns early, so no change notification is raised.
                if (_position == value)
                {
                    return;
                }

                _position = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the <see cref="ChartStyle"/>object.
        /// </summary>
        public ChartStyle Style
        {
            get { return _style; }
        }

        /// <summary>
        /// Gets the <see cref="ChartStyle"/>object.
        /// </summary>
        public ChartStyle TitleStyle
        {
            get { return _titleStyle; }
        }

        /// <summary>
        /// Gets or sets the title string of the <see cref="Legend"/> object.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                // String equality treats null and "" as different, so setting "" over a null title
                // raises a notification even though HasTitle stays false.
                if (_title == value)
                {
                    return;
                }

                _title = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the orientation of the legend items.
        /// </summary>
        [DefaultValue(DEFAULT_ORIENTATION)]
        public Orientation Orientation
        {
            get { return _orientation; }
            set
            {
                if (_orientation == value)
                {
                    return;
                }

                _orientation = value;
                OnPropertyChanged();
            }
        }
    }
}
