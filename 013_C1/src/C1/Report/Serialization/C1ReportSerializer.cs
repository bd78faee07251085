using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using C1.Chart;
using C1.Document;
using C1.Document.Serialization;
using C1.Report.FlexChart;
using C1.Report.Serialization;

namespace C1.Report.Serialization
{
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class C1ReportSerializer : C1Serializer
	{
		#region Constants

		/// <summary>
		/// Names are compared in lower case because LoadAssembly lower-cases the requested name
		/// with the invariant culture.
		/// </summary>
		const string OldAssemblyName = "c1.flexreport.customfields";
		const string OldAssemblyName_40 = "c1.win.flexreport.customfields.4";
		const string OldAssemblyName_40_5 = "c1.win.flexreport.customfields.4.5";
		const string OldAssemblyName_50 = "c1.win.flexreport.customfields.5";
		const string OldAssemblyName_60 = "c1.win.flexreport.customfields.6";
		const string NewAssemblyName = "c1.flexreport.customfields";
		/// <summary>
		/// Only assembly names placed in this list are redirected to NewAssemblyName.
		/// </summary>
		static readonly List<string> s_oldAssemblyNames;

		#endregion

		/// <summary>
		/// Gets or sets TypeAliases.
		/// </summary>
		protected TypeAliases s_Aliases;

		#region ctors
		static C1ReportSerializer()
		{
			// Only the 4 and 4.5 names are registered, so the other old names are loaded as they
			// are given.
			s_oldAssemblyNames = new List<string>();
			s_oldAssemblyNames.Add(OldAssemblyName_40);
			s_oldAssemblyNames.Add(OldAssemblyName_40_5);
		}
		/// <summary>
		/// Creates a new instance of <see cref="C1ReportSerializer" />.
		/// </summary>
		public C1ReportSerializer()
		{
			// Each alias has a numeric id that is stored in saved layouts, so changing an existing
			// id would break reading files that were saved earlier.
			s_Aliases = new TypeAliases();
			s_Aliases.RegisterTypeAlias(typeof(FlexReport), "Report", 1);
			s_Aliases.RegisterTypeAlias(typeof(DataSource), "DataSource", 2);
			s_Aliases.RegisterTypeAlias(typeof(ReportParameter), "ReportParameter", 3);
			s_Aliases.RegisterTypeAlias(typeof(Section), "Section", 4);
			s_Aliases.RegisterTypeAlias(typeof(SubSection), "SubSection", 5);
			s_Aliases.RegisterTypeAlias(typeof(Field), "Field", 6);
			s_Aliases.RegisterTypeAlias(typeof(C1SolidBrush), "Solid", 7);
			s_Aliases.RegisterTypeAlias(typeof(LineShape), "LineShape", 8);
			s_Aliases.RegisterTypeAlias(typeof(IsoscelesTriangleShape), "IsoscelesTriangle", 9);
			s_Aliases.RegisterTypeAlias(typeof(RightTriangleShape), "RightTriangle", 10);
			s_Aliases.RegisterTypeAlias(typeof(RectangleShape), "Rectangle", 11);
			s_Aliases.RegisterTypeAlias(typeof(EllipseShape), "Ellipse", 12);
			s_Aliases.RegisterTypeAlias(typeof(ArcShape), "Arc", 13);
			s_Aliases.RegisterTypeAlias(typeof(PieShape), "Pie", 14);
			s_Aliases.RegisterTypeAlias(typeof(Group), "Group", 15);
			s_Aliases.RegisterTypeAlias(typeof(C1LinearBrush), "Linear", 16);
			s_Aliases.RegisterTypeAlias(typeof(C1RadialBrush), "Radial", 17);
			s_Aliases.RegisterTypeAlias(typeof(GradientStop), "GradientStop", 18);
			s_Aliases.RegisterTypeAlias(typeof(Line), "Line", 19);
			s_Aliases.RegisterTypeAlias(typeof(Border), "Border", 20);
			s_Aliases.RegisterTypeAlias(typeof(BarCodeField), "BarCodeField", 21);
			s_Aliases.RegisterTypeAlias(typeof(ImageField), "ImageField", 22);
			s_Aliases.RegisterTypeAlias(typeof(CalculatedField), "CalculatedField", 24);
			// This type is registered with a two-part alias string.
			s_Aliases.RegisterTypeAlias(typeof(SortDefinition), "SortDefinition,SortExpression", 25);
			s_Aliases.RegisterTypeAlias(typeof(ReportLabeledValue), "ReportLabeledValue", 26);
			s_Aliases.RegisterTypeAlias(typeof(TextField), "TextField", 27);
			s_Aliases.RegisterTypeAlias(typeof(ParagraphField), "ParagraphField", 32);
			s_Aliases.RegisterTypeAlias(typeof(ShapeField), "ShapeField", 33);
			s_Aliases.RegisterTypeAlias(typeof(SubreportField), "SubreportField", 34);
			s_Aliases.RegisterTypeAlias(typeof(CheckBoxField), "CheckBoxField",35);
			s_Aliases.RegisterTypeAlias(typeof(CheckMark), "CheckMark",36);
			s_Aliases.RegisterTypeAlias(typeof(Watermark), "Watermark", 39);
			s_Aliases.RegisterTypeAlias(typeof(ReportParameterValue), "SubreportParameterValue",40);
			s_Aliases.RegisterTypeAlias(typeof(BarcodeOptions), "BarcodeOptions", 28);
			s_Aliases.RegisterTypeAlias(typeof(ReportLinkTargetBookmark), "ReportLinkTargetBookmark",41);
			s_Aliases.RegisterTypeAlias(typeof(ReportLinkTargetUrl), "ReportLinkTargetUrl",42);
			s_Aliases.RegisterTypeAlias(typeof(ParagraphText), "ParagraphText",43);
			s_Aliases.RegisterTypeAlias(typeof(RtfField), "RtfField",37);
			s_Aliases.RegisterTypeAlias(typeof(FlexChartField), "FlexChartField",44);
			s_Aliases.RegisterTypeAlias(typeof(C1.Report.FlexChart.Series), "FlexChartSeries",45);
			s_Aliases.RegisterTypeAlias(typeof(C1.Report.FlexChart.DataGroup), "FlexChartDataGroup",46);
			s_Aliases.RegisterTypeAlias(typeof(ReportLinkTargetScript), "ReportLinkTargetScript",47);
			s_Aliases.RegisterTypeAlias(typeof(SortDirection), "SortDirection",48);
			s_Aliases.RegisterTypeAlias(typeof(C1.Report.FlexChart.TrendLine), "FlexChartTrendLine",49);
			s_Aliases.RegisterTypeAlias(typeof(PolygonShape), "Polygon", 50);
			s_Aliases.RegisterTypeAlias(typeof(FontData), "Font", 51);
			s_Aliases.RegisterTypeAlias(typeof(RadarChartField), "RadarChartField", 52);
			s_Aliases.RegisterTypeAlias(typeof(C1.Report.FlexChart.RadarSeries), "RadarSeries", 53);
			s_Aliases.RegisterTypeAlias(typeof(DiagramChartField), "DiagramChartField", 54);
			s_Aliases.RegisterTypeAlias(typeof(PictureHolder), "Picture", 55);

			Aliases = s_Aliases;
		}

		#endregion

		/// <summary>
		/// Load assembly with <paramref name="assemblyName"/>.
		/// </summary>
		/// <param name="assemblyName">Assembly name.</param>
		/// <returns>An instance of <see cref="Assembly"/>.</returns>
		protected override Assembly LoadAssembly(string assemblyName)
		{
			// The lookup is case-insensitive: the name is lowered with the invariant culture so
			// results do not depend on the current culture.
			var shortAssemblyName = assemblyName.ToLower(CultureInfo.InvariantCulture);
			if (s_oldAssemblyNames.Contains(shortAssemblyName))
				assemblyName = NewAssemblyName;
			return base.LoadAssembly(assemblyName);
		}

		/// <summary>
		/// Raised when serialization starts.
		/// </summary>
		protected override void InitSerialize()
		{
			base.InitSerialize();
			// The picture counter restarts at zero for each serialization and deserialization
			// pass.
			_pictureCounter = 0;
		}

		/// <summary>
		/// Raised when deserialization starts.
		/// </summary>
		protected override void InitDeserialize()
		{
			base.InitDeserialize();
			_pictureCounter = 0;
		}

		FontEmbedType _embedFonts;

		bool _embedImages = true;

		bool _embedSubreports = true;

		/// <summary>
		/// Gets or sets value of <see cref="FontEmbedType"/> enum.
		/// </summary>
		public FontEmbedType EmbedFonts
		{
			get { return _embedFonts; }
			set { _embedFonts = value; }
		}

		/// <summary>
		/// Gets or sets value that determines whether to embed images.
		/// </summary>
		public bool EmbedImages
		{
			get { return _embedImages; }
			set { _embedImages = value; }
		}

		/// <summary>
		/// Gets or sets value that determines whether to embed subreports.
		/// </summary>
		public bool EmbedSubReports
		{
			get { return _embedSubreports; }
			set { _embedSubreports = value; }
		}

		private IList<XmlNodeWrapperBase> _reportNodes;
		/// <summary>
		/// For internal use.
		/// </summary>
		public IList<XmlNodeWrapperBase> ReportNodes
		{
			get { return _reportNodes; }
			set { _reportNodes = value; }
		}

		private int _pictureCounter;
		public int PictureCounter
		{
			get { return _pictureCounter; }
			set { _pictureCounter = value; }
		}

		/// <summary>
		/// Used by ReadSubreport to find a linked subreport by name when ReportNodes is not set.
		/// </summary>
		internal delegate XmlNodeWrapperBase ReportNodeLookup(string reportNodeNameAttr);
		internal ReportNodeLookup nodeLookup;

		/// <summary>
		/// Gets root report object being serialized/deserialized.
		/// </summary>
		public new FlexReport RootObject
		{
			get { return (FlexReport)base.RootObject; }
		}

		/// <summary>
		/// Base class for serializers of <see cref="C1.Document.Line"/> objects.
		/// </summary>
		public abstract class LineSerializer : IC1Serializable
		{
			/// <summary>
			/// The line being serialized or deserialized.
			/// </summary>
			public C1.Document.Line Line;

			/// <summary>
			/// Each derived serializer supplies the property table that describes its kind of line.
			/// </summary>
			internal abstract C1.Document.Line.PropsTable GetPropsTable();

			/// <summary>
			/// Writes the line properties.
			/// </summary>
			/// <param name="writer">Writer object.</param>
			public void Serialize(C1WriterBase writer)
			{
				((C1PropsTable<C1.Document.Line>)GetPropsTable()).Serialize(writer, Line);
			}

			/// <summary>
			/// Reads the line properties.
			/// </summary>
			/// <param name="reader">Reader object.</param>
			public void Deserialize(C1ReaderBase reader)
			{
				((C1PropsTable<C1.Document.Line>)GetPropsTable()).Deserialize(reader, Line);
			}

			/// <summary>
			/// Does nothing.
			/// </summary>
			/// <param name="reader">Reader object.</param>
			public void ReadProp(C1ReaderBase reader)
			{
			}
		}
	}

	/// <summary>
	/// Contains extension methods for <see cref="C1WriterBase"/> and <see cref="C1ReaderBase"/> writer and reader classes.
	/// </summary>
	public static class C1WriterReaderExt
	{
		class ElementSizeHolder : IC1Serializable
		{
			public ElementSize size;

			private const string SizeTypeProp = "SizeType";
			private const string ValueProp = "Value";

			public ElementSizeHolder(ElementSize elementSize)
			{
				// When no size is given, a new ElementSize is created so that Deserialize always
				// has an object to fill in.
				size = elementSize == null ? new ElementSize() : elementSize;
			}

			public void Deserialize(C1ReaderBase reader)
			{
				while (reader.ReadProp())
				{
					switch (reader.PropName)
					{
						case SizeTypeProp:
							size.SizeType = reader.ReadEnum<ElementSizeType>();
							break;
						case ValueProp:
							// Unknown property names are skipped so that newer files can still be
							// read.
							size.Value = size.Value = reader.ReadDouble();
							break;
					}
				}
			}

			public void ReadProp(C1ReaderBase reader)
			{
			}

			public void Serialize(C1WriterBase writer)
			{
				writer.WriteEnum<ElementSizeType>(SizeTypeProp, size.SizeType);
				writer.WriteDouble(ValueProp, size.Value);
			}
		}

		/// <summary>
		/// Writes <see cref="ElementSize"/> child object.
		/// </summary>
		/// <param name="writer">Writer object.</param>
		/// <param name="name">Child property name.</param>
		/// <param name="value">An instance of <see cref="ElementSize"/>.</param>
		public static void WriteElementSize(this C1WriterBase writer, string name, ElementSize value)
		{
			if (value == null)
			{
				// A null size is still written as a null object, so reading it back gives null
				// instead of keeping the old value.
				writer.WriteObject(name, (IC1Serializable)null, false, false);
				return;
			}
			writer.WriteObject(name, new ElementSizeHolder(value), false, false);
		}

		/// <summary>
		/// Reads <see cref="ElementSize"/> child object.
		/// </summary>
		/// <param name="reader">Reader object.</param>
		/// <param name="value"><see cref="ElementSize"/> property getter and setter.</param>
		public static void ReadElementSize(this C1ReaderBase reader, ref ElementSize value)
		{
			var elementSizeSerializer = new ElementSizeHolder(value);
			// ReadObject returns null when the stored object is null, and then the caller's value
			// is cleared.
			elementSizeSerializer = (ElementSizeHolder)reader.ReadObject(elementSizeSerializer);
			if (elementSizeSerializer == null)
			{
				value = null;
				return;
			}
			// A non-null value was filled in place, so it is replaced only when it started out as
			// null.
			if (value == null)
				value = elementSizeSerializer.size;
		}

		/// <summary>
		/// Writes Font child object.
		/// </summary>
		/// <param name="writer">Writer object.</param>
		/// <param name="name">Child property name.</param>
		/// <param name="fontHolder">An instance of <see cref="FontHolder"/>.</param>
		public static void WriteFont(this C1WriterBase writer, string name, FontHolder fontHolder)
		{
			// Nothing is written when there is no font, so on reading the holder keeps whatever it
			// had before.
			if (fontHolder.Font != null)
				writer.WriteObject(name, fontHolder, false);
		}

		/// <summary>
		/// Reads Font child object.
		/// </summary>
		/// <param name="reader">Reader object.</param>
		/// <param name="fontHolder">An instance of <see cref="FontHolder"/>.</param>
		public static void ReadFont(this C1ReaderBase reader, FontHolder fontHolder)
		{
			reader.ReadObject(fontHolder);
		}

		/// <summary>
		/// Writes subreport.
		/// </summary>
		/// <param name="writer">Writer object.</param>
		/// <param name="name">Child property name.</param>
		/// <param name="subreport">An instance of a subreport.</param>
		public static void WriteSubreport(this C1WriterBase writer, string name, FlexReport subreport)
		{
			if (subreport == null) return;

			var serializer = (C1ReportSerializer)writer.Serializer;

			// An embedded subreport is written in full; otherwise only its ReportName is written,
			// and the reader has to find that report by name.
			if (serializer.EmbedSubReports)
				writer.WriteObject(name, subreport, false, true);
			else
				writer.WriteObject(name, subreport.ReportName, false, true, true);
		}

		/// <summary>
		/// Reads subreport.
		/// </summary>
		/// <param name="reader">Reader object.</param>
		public static FlexReport ReadSubreport(this C1ReaderBase reader)
		{
			var serializer = (C1ReportSerializer)reader.Serializer;

			var oValue = reader.ReadObject();
			var subreport = oValue as FlexReport;
			if (subreport != null)
			{
				// An embedded subreport takes the base path of the serializer so that its relative
				// paths resolve the same way as the parent's.
				subreport.BasePath = serializer.BasePath;
				return subreport;
			}

			var nameRef = oValue as string;
			// A name reference is resolved by matching it, case-insensitively, against each report
			// node's inner text; the parent of the matching node is the subreport itself.
			if (!string.IsNullOrEmpty(nameRef))
			{
				XmlNodeWrapperBase subreportNode = null;
				if (serializer.ReportNodes != null)
				{
					foreach (var reportNode in serializer.ReportNodes)
					{
						if (string.Compare(reportNode.GetInnerText(), nameRef, System.StringComparison.OrdinalIgnoreCase) == 0)
						{
							subreportNode = reportNode.GetParent();
							break;
						}
					}
				}
				else
				{
					// nodeLookup is used only when no ReportNodes list was supplied.
					if (serializer.nodeLookup != null)
						subreportNode = serializer.nodeLookup.Invoke(nameRef);
				}
				if (subreportNode != null)
				{
					var rootReport = reader.Serializer.RootObject as FlexReport;
					// The new subreport has the same runtime type as the root report, so a derived
					// report class stays consistent; without a root it is a plain FlexReport.
					subreport = rootReport != null ? Activator.CreateInstance(rootReport.GetType()) as FlexReport : new FlexReport();
					subreport.BasePath = serializer.BasePath;
					subreport.DeserializeReport(subreportNode, serializer.BasePath, serializer.FormatVersion, serializer.ReportNodes, null);
					return subreport;
				}
			}
			// An unresolved name or a null entry gives null, not an error.
			return null;
		}
	}
}
