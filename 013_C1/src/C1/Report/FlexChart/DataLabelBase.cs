using C1.Chart;
using System;
using System.ComponentModel;
using C1.Document.Serialization;

namespace C1.Report.FlexChart
{
    /// <summary>
    /// Represents an abstract class containing common properties and methods for <see cref="FlexChartFieldBase"/> types.
    /// </summary>
    public abstract class DataLabelBase : ChartObject, IChartAxis
    {
        /// <summary>
        /// Defaults are compile-time constants so they can feed both the DefaultValue attributes
        /// and the serializer's default arguments; changing one moves both together.
        /// </summary>
        private const bool DEFAULT_BORDER = false;
        private const bool DEFAULT_CONNECTING_LINE = false;
        private string _content;
        private bool _border = DEFAULT_BORDER;
        private bool _connectingLine = DEFAULT_CONNECTING_LINE;
        private const double DEFAULT_OFFSET = 0;
        private double _offset = DEFAULT_OFFSET;
        private ChartStyle _style;
        private ChartStyle _borderStyle;

        /// <summary>
        /// Both styles are built from the owning field's font, so the field must be non-null here
        /// or construction throws.
        /// </summary>
        internal DataLabelBase(FlexChartFieldBase fieldBase)
        {
            Owner = fieldBase;
            _style = new ChartStyle(this, fieldBase.Font);
            _borderStyle = new ChartStyle(this, fieldBase.Font);
        }

        #region Serialization

        /// <summary>
        /// An empty string counts as no content, so it is neither serialized nor reported by
        /// ShouldSerialize, and a saved empty template reloads as null.
        /// </summary>
        internal bool HasContent()
        {
            return !string.IsNullOrEmpty(_content);
        }

        internal void ClearContent()
        {
            _content = null;
        }

        internal bool HasStyle()
        {
            return _style.ShouldSerialize();
        }

        internal void ResetStyle()
        {
            _style.ResetStyle();
        }

        internal bool HasBorderStyle()
        {
            return _borderStyle.ShouldSerialize();
        }

        internal void ResetBorderStyle()
        {
            _borderStyle.ResetStyle();
        }

        /// <summary>
        /// Reports whether anything differs from the defaults; it must list every field that Reset
        /// restores, or a changed value could be dropped when saving.
        /// </summary>
        internal virtual bool ShouldSerialize()
        {
            return HasContent() || _border != DEFAULT_BORDER || _connectingLine != DEFAULT_CONNECTING_LINE || _offset != DEFAULT_OFFSET
                || _style.ShouldSerialize() || _borderStyle.ShouldSerialize();
        }

        /// <summary>
        /// Assigns fields directly rather than through the properties, so no change notification is
        /// raised for any of these resets.
        /// </summary>
        internal virtual void Reset()
        {
            ClearContent();
            _border = DEFAULT_BORDER;
            _connectingLine = DEFAULT_CONNECTING_LINE;
            _offset = DEFAULT_OFFSET;
            _style.ResetStyle();
            _borderStyle.ResetStyle();
        }

        /// <summary>
        /// One static table is shared by every instance; the lambdas cast the object to
        /// DataLabelBase instead of using T, so derived types reuse the same entries.
        /// </summary>
        private static readonly DataLabelPropsTable<DataLabelBase> DataLabelangeProps = new DataLabelPropsTable<DataLabelBase>();

        internal override IC1PropsTable GetPropsTable() => DataLabelangeProps;

        internal class DataLabelPropsTable<T> : C1PropsTable<T> where T : DataLabelBase
        {
            private const string ContentProp = "Content";
            private const string BorderProp = "Border";
            private const string ConnectingLineProp = "ConnectingLine";
            private const string OffsetProp = "Offset";
            private const string StyleProp = "Style";
            private const string BorderStyleProp = "BorderStyle";

            public DataLabelPropsTable()
            {
                // Content is written only when non-empty; on read, a missing entry leaves the
                // field unchanged, so the object should be reset before loading.
                RegisterProp(ContentProp, (w, o) =>
                {
                    if (((DataLabelBase)o).HasContent())
                    {
                        w.WriteString(ContentProp, ((DataLabelBase)o)._content);
                    }
                }, (r, o) => ((DataLabelBase)o)._content = r.ReadString());
                // The default is passed along so the writer can presumably omit a value that
                // equals it, keeping the output in step with ShouldSerialize.
                RegisterProp(BorderProp,
                    (w, o) => w.WriteBool(BorderProp, ((DataLabelBase)o)._border, DEFAULT_BORDER),
                    (r, o) => ((DataLabelBase)o)._border = r.ReadBool());
                RegisterProp(ConnectingLineProp,
                    (w, o) => w.WriteBool(ConnectingLineProp, ((DataLabelBase)o)._connectingLine, DEFAULT_CONNECTING_LINE),
                    (r, o) => ((DataLabelBase)o)._connectingLine = r.ReadBool());
                RegisterProp(OffsetProp,
                    (w, o) => w.WriteDouble(OffsetProp, ((DataLabelBase)o)._offset, DEFAULT_OFFSET),
                    (r, o) => ((DataLabelBase)o)._offset = r.ReadDouble());
                // Styles are read into the existing ChartStyle instances rather than replaced, so
                // references held through Style and BorderStyle stay valid after a load.
                RegisterProp(StyleProp, (w, o) =>
                {
                    if (((DataLabelBase)o).HasStyle())
                    {
                        w.WriteObject(StyleProp, ((DataLabelBase)o)._style, false, false);
                    }
                }, (r, o) => r.ReadObject(((DataLabelBase)o)._style, null));
                RegisterProp(BorderStyleProp, (w, o) =>
                {
                    if (((DataLabelBase)o).HasBorderStyle())
                    {
                        w.WriteObject(BorderStyleProp, ((DataLabelBase)o)._borderStyle, false, false);
                    }
                }, (r, o) => r.ReadObject(((DataLabelBase)o)._borderStyle, null));
            }
        }

        #endregion Serialization

        /// <inheritdoc skipif="Silverlight"/>
        public override void AssignFrom(object source)
        {
            // Throws InvalidCastException if the source is not a DataLabelBase. Fields are copied
            // directly, so no change notification is raised, and the styles are copied by value
            // into this object's own instances.
            DataLabelBase dObj = (DataLabelBase)source;
            _content = dObj._content;
            _border = dObj._border;
            _connectingLine = dObj._connectingLine;
            _offset = dObj._offset;
            _style.AssignFrom(dObj._style);
            _borderStyle.AssignFrom(dObj._borderStyle);
        }

        /// <summary>
        /// Copies onto the rendering chart's label. Scalars go through the destination's public
        /// setters, and the styles are copied into the destination's existing style objects.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        /// <summary>
        /// Copies properties of this instance to a destination.
        /// </summary>
        /// <param name="dst">The destination instance.</param>
        public virtual void CopyTo(C1.Document.FlexChart.DataLabelBase dst)
        {
            dst.Border = this.Border;
            dst.ConnectingLine = this.ConnectingLine;
            dst.Content = this.Content;
            dst.Offset = this.Offset;
            _style.CopyTo(dst.Style);
            _borderStyle.CopyTo(dst.BorderStyle);
        }

        /// <summary>
        /// Gets the field.
        /// </summary>
        public override FlexChartFieldBase Field
        {
            get { return ((FlexChartFieldBase)Owner); }
        }

        /// <summary>
        /// Gets or sets custom content.
        /// The content of this property must be formatted using Mustache specifications.
        /// You can use any field properties you want to output in the content.
        /// </summary>
        /// <remarks>
        /// The general template format is "{propertyName:format(formatCode)}". The ':format(formatCode)' part is optional.<br />
        /// Examples:<br />
        /// "Value" - The template displays the value of the Value property of a Data Label.<br />
        /// "{value:format(p)}" - The template displays the Value property with applying the 'p' format code that shows numeric values in percentage format.<br />
        /// "Name: {name}, Value: {value:format(n1)}" - The template shows the Name and Value properties with applying the 'n1' format code to the Value numeric properties.<br />
        /// 
        /// Popular property names: value, name, text, x, y, yfunc, legendIndex, pointIndex, serieIndex, item.<br />
        /// The X-axis contains pointIndex, text and x. The YAxis contains y and yfunc. The legend contains legendIndex. All types of axis contain value and name.<br />
        /// You can also customize properties with the using the <see cref="FlexChartFieldBase.Position"/> property. For example, when <see cref="FlexChartFieldBase.Position"/> is set to the <see cref="C1.Chart.Position.X"/> option,
        /// you can use the "item", "x" and "text" properties.<br />
        /// When <see cref="FlexChartFieldBase.Position"/> is set to the <see cref="C1.Chart.Position.Y"/> option, you can use the "item", "y" and "yfunc" properties.<br />
        /// When <see cref="FlexChartFieldBase.Position"/> is set to the <see cref="C1.Chart.Position.Left"/> option, you can use the "item", "y", "name", "value", "legendIndex" and "yfunc" properties.<br />
        /// When <see cref="FlexChartFieldBase.Position"/> is set to the <see cref="C1.Chart.Position.Right"/> option, you can use the "item", "y", "name", "value", "legendIndex" and "yfunc" properties.<br />
        /// When <see cref="FlexChartFieldBase.Position"/> is set to the <see cref="C1.Chart.Position.Top"/> option, you can use the "item", "x" and "text" properties.<br />
        /// When <see cref="FlexChartFieldBase.Position"/> is set to the <see cref="C1.Chart.Position.Bottom"/> option, you can use the "item", "x" and "text" properties.<br />
        /// 
        /// Popular format codes: n0, n1, n2, d, c, X0, g1, p, f0, f1, f2, e0, e1, e2, r2, r3, r4.<br />
        /// Only numeric properties support these options. By default, you can use these format by using the 'Value' and 'Name' properties.
        /// For the other numeric properties, you can use these expressions: "value.formal(&lt;format_code&gt;)", "name.format(&lt;format_code&gt;)".<br />
        /// For example you can use these expressions: "x.format(2)", "x.format(f2)" (means show the x property with 2 digits after the decimal separator),
        /// "value.formal(d)" (display the value property of Data Label with the Date format), "value.format(&lt;label_name&gt;)" (show the value of Data Label property by using &lt;label_name&gt; format code).<br />
        /// In the case of using the standard format codes for date-time properties, you must to use the ".format(&lt;format_code&gt;)" syntax. For example: "x.format(dd-MM-yyyy)", "x.format(yyyy-MMM dddd)" etc.
        /// </remarks>
        public string Content
        {
            get { return _content; }
            set
            {
                // Equal values, including null to null, return early so no spurious change
                // notification is raised.
                if (_content == value)
                {
                    return;
                }

                _content = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to output the border for each label.
        /// </summary>
        /// <remarks>
        /// This option lets you uses the bounds box of a <see cref="C1.Report.FlexChart.DataLabel"/> box as a frame.<br />
        /// Also you can change the border line color and size from the <see cref="DataLabelBase.BorderStyle"/> property.
        /// </remarks>
        [DefaultValue(DEFAULT_BORDER)]
        public bool Border
        {
            get { return _border; }
            set
            {
                if (_border == value)
                {
                    return;
                }

                _border = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to output the connecting lines for each label.
        /// </summary>
        /// <remarks>
        /// This option causes lines to be drawn from the label to the point it refers to.<br />
        /// Also you can change the connection line color and line size from the <see cref="DataLabelBase.BorderStyle"/> property.
        /// </remarks>
        [DefaultValue(DEFAULT_CONNECTING_LINE)]
        public bool ConnectingLine
        {
            get { return _connectingLine; }
            set
            {
                if (_connectingLine == value)
                {
                    return;
                }

                _connectingLine = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the distance from the label to point.
        /// </summary>
        [DefaultValue(DEFAULT_OFFSET)]
        public double Offset
        {
            get { return _offset; }
            // Exact double comparison is used, so any tiny difference counts as a change and
            // raises the notification; NaN never equals itself and always notifies.
            set
            {
                if (_offset == value)
                {
                    return;
                }

                _offset = value;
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
        public ChartStyle BorderStyle
        {
            get { return _borderStyle; }
        }
    }
}
