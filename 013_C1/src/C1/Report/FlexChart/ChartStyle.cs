using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
#if ASPNETCORE
using C1.Chart;
#else
using System.Drawing;
using C1.Chart;
#endif
using C1.Document;
using C1.Document.Serialization;
using C1.Report.Serialization;

namespace C1.Report.FlexChart
{
	/// <summary><see cref="ChartStyle"/> specifies styles when displaying data in the chart.</summary>
	/// <seealso cref="FlexChart"/>
	/// <seealso cref="FlexChartField"/>
	/// <seealso cref="T:C1.Report.FlexChart.Axis"/>
	/// <seealso cref="AxisX"/>
	/// <seealso cref="AxisY"/>
	public class ChartStyle : ChartObject
	{
		internal ChartStyle(ChartStyleOwner owner, FontHolder font)
		{
			FieldOwner = owner;
			m_font = new FontHolder(font);
			m_font.PropertyChanged += OnFontPropertyChanged;
		}

		const double DefaultStrokeWidth = 15;
		Color? m_strokeColor = null;
		double m_strokeWidth = DefaultStrokeWidth;
		Color? m_fillColor = null;
		FontHolder m_font;
		double[] m_strokePattern = null;

		#region Serialization
		internal bool ShouldSerialize()
		{
			return m_strokeColor.HasValue || m_strokeWidth != DefaultStrokeWidth || m_fillColor.HasValue || m_font.ShouldSerialize() || m_strokePattern != null;
		}
		internal void ResetStyle()
		{
			m_strokeColor = null;
			m_strokeWidth = DefaultStrokeWidth;
			m_fillColor = null;
			m_font.Reset();
			m_strokePattern = null;
		}

		internal override IC1PropsTable GetPropsTable()
		{
			return n;
		}

		private static readonly StylePropsTable n = new StylePropsTable();

		private class StylePropsTable : C1PropsTable<ChartStyle>
		{
			const string StrokeColorName = "StrokeColor";
			const string StrokeWidthName = "StrokeWidth";
			const string FillColorName = "FillColor";
			const string FontName = "Font";
			const string StrokePatternName = "StrokePattern";
			public StylePropsTable()
			{
				RegisterProp(StrokeColorName, (w, o) => w.WriteNullableColor(StrokeColorName, o.m_strokeColor), (r, o) => o.m_strokeColor = r.ReadNullableColor());
				RegisterProp(StrokeWidthName, (w, o) => w.WriteDouble(StrokeWidthName, o.m_strokeWidth, DefaultStrokeWidth), (r, o) => o.m_strokeWidth = r.ReadDouble());
				RegisterProp(FillColorName, (w, o) => w.WriteNullableColor(FillColorName, o.m_fillColor), (r, o) => o.m_fillColor = r.ReadNullableColor());
				RegisterProp(FontName, (w, o) => w.WriteFont(FontName, o.m_font), (r, o) => r.ReadFont(o.m_font));
				RegisterProp(StrokePatternName,
					(w, o) => { if (o.m_strokePattern != null) w.WriteCollection(StrokePatternName, o.m_strokePattern); },
					(r, o) => o.m_strokePattern = (r.ReadCollection(null, typeof(List<double>)) as List<double>).ToArray());
			}
		}
		#endregion

		internal ChartStyleOwner FieldOwner
		{
			get => (ChartStyleOwner)Owner;
			set => Owner = value;
		}

		/// <summary>The field attach the Style</summary>
		public override FlexChartFieldBase Field => FieldOwner != null ? FieldOwner.Field : null;

		/// <summary>Gets or sets line color of the field</summary>
		[DefaultValue(null)]
		public Color? StrokeColor
		{
			get { return m_strokeColor; }
			set
			{
				if (m_strokeColor == value)
				{
					return;
				}

				m_strokeColor = value;
				OnPropertyChanged();
			}
		}

		/// <summary>Gets or sets width of a line.</summary>
		[DefaultValue(DefaultStrokeWidth)]
		public double StrokeWidth
		{
			get { return m_strokeWidth; }
			set
			{
				if (m_strokeWidth == value)
				{
					return;
				}

				m_strokeWidth = value;
				OnPropertyChanged();
			}
		}

		/// <summary>Gets or sets fill color of a bar or pie or the line of a scatters charts.</summary>
		/// <remarks>
		/// If FillColor is not set, then uses default colors.
		/// See <see cref="C1.Document.ChartField.DefaultColors"/>.
		/// To get or set default colors, you should use <see cref="FlexChart.DefaultColors"/>.
		/// </remarks>
		/// <example>
		/// <code>
		/// flexchart.DefaultColors[0] = Color.Yellow;
		/// flexchart.DefaultColors[1] = Color.Red;
		/// </code>
		/// </example>
		[DefaultValue(null)]
		public Color? FillColor
		{
			get { return m_fillColor; }
			set
			{
				if (m_fillColor == value)
				{
					return;
				}

				m_fillColor = value;
				OnPropertyChanged();
			}
		}

		/// <summary>Gets or sets <see cref="System.Drawing.Font"/> object of chart tile.</summary>
		public FontHolder Font
		{
			get { return m_font; }
			set
			{
				if (!m_font.AssignFrom(value))
				{
					return;
				}

				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets an array of numbers specifying pattern (dashes and spaces) of
		/// a field line.
		/// </summary>
		/// <remarks>
		/// StrokePattern contains numbers that specify distances between line segments
		/// and space between segments. This value is measured in units of stroke width,
		/// so the length perceived by user is StrokePattern multiply by StrokeWidth.
		/// The element with the number 1 describes by default the length of a segment drawn,
		/// the element with number 2 describes the length a space. By default, StrokePattern
		/// is equal to a continuous line without gaps.
		/// </remarks>
		/// <example>
		/// <code>
		/// double[] pattern = new [] { 5, 1, 2, 3 };	//dash, space, dot, space
		/// flexchart.Style.StrokePattern = pattern;
		/// </code>
		/// </example>
		public double[] StrokePattern
		{
			get { return m_strokePattern; }
			set
			{
				if (m_strokePattern == value)
				{
					return;
				}

				m_strokePattern = value == null || value.Length < 1 ? null : value;
				OnPropertyChanged();
			}
		}

		/// <summary>Copies properties own a source object to a ChartStyle object.</summary>
		/// <param name="dst">
		/// ChartStyle object that is the destination of the copy operation.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void CopyTo(C1.Document.FlexChart.ChartStyle dst)
		{
			dst.FillColor = FillColor;
			dst.StrokeColor = StrokeColor;
			dst.Font = Font.Font;
			dst.StrokeWidth = StrokeWidth;
			dst.StrokePattern = (double[])StrokePattern?.Clone();
		}

		/// <summary>Copies all values to a new instance of the same type.</summary>
		public override object CreateSame() => new ChartStyle(FieldOwner, m_font.Parent);

		/// <summary>Copies properties own a source object to this instance of the class.</summary>
		/// <param name="source">
		/// Object that is the source of the copy operation.
		/// </param>
		public override void AssignFrom(object source)
		{
			var src = source as ChartStyle;
			if (src == null)
			{
				return;
			}

			m_fillColor = src.m_fillColor;
			m_font.AssignFrom(src.m_font);
			m_strokeColor = src.m_strokeColor;
			m_strokeWidth = src.m_strokeWidth;
			m_strokePattern = (double[])src.m_strokePattern?.Clone();
		}

		internal virtual void OnFontPropertyChanged(object sender, PropertyChangedEventArgs e) => OnPropertyChanged();

		internal void SetFontParent(FontHolder parent)
		{
			m_font.Parent = parent;
		}
	}
}
