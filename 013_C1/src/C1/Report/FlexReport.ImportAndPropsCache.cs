/*
 * Loads a legacy XML report definition into a FlexReport and declares the table that serialises
 * its properties. ImportReport walks the report node in a fixed order. It reads report-wide
 * values, the data source, layout, fonts and script texts first, then groups, sections and fields.
 * It finishes with group sections and column adjustments, which depend on all of those. Fields
 * whose CustomField element names both an assembly and a class are routed by class-name suffix to
 * chart, barcode or text creation, or to CreateCustomField, which loads the type by reflection.
 * PropsCache pairs each key with a writer and a reader delegate over the report's backing fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

using C1.Document;
using C1.Document.Serialization;
using C1.Interop;
using C1.Report.Legacy;
using C1.Report.Rendering;

namespace C1.Report
{
	public partial class FlexReport
	{
		/// <summary>
		/// The caller passes the lowercased asm attribute as className and the class attribute as
		/// assemblyName. The first picks and loads the assembly, and the second is the type name
		/// given to CreateInstance, which ignores case. Any failure is rethrown as a new Exception
		/// that keeps only the original message. This includes a null instance, which fails at
		/// ParentReport.
		/// </summary>
		private Field CreateCustomField(XmlNodeWrapperBase xnField, XmlNodeWrapperBase xnCustom, string className, string assemblyName)
		{
			try
			{
				Field field;

				// handle SuperLabel and Map
				if (legacyCustomFieldNames.IndexOf(className) >= 0)
				{
					// Every name listed in legacyCustomFieldNames resolves to the one assembly
					// loaded from customFieldsNamespace. The type is then chosen by the suffix of
					// assemblyName, which holds the class attribute here. Any suffix other than
					// SuperLabel or Map throws, and the catch below wraps that exception.
					Assembly asm = LoadCustomFieldAssembly(customFieldsNamespace);
					if (assemblyName.EndsWith(".SuperLabel"))
					{
						assemblyName = superLabelFieldName;
					}
					else if (assemblyName.EndsWith(".Map"))
					{
						assemblyName = mapFieldName;
					}
					else
						throw new Exception(className + ", " + assemblyName);

					field = (Field)asm.CreateInstance(assemblyName, true);
				}
				else
				{
					field = (Field)LoadCustomFieldAssembly(className).CreateInstance(assemblyName, true);
				}

				// ParentReport is set before anything is imported, and the field's data is then
				// read in a fixed order: base data, then custom properties, then private data.
				field.ParentReport = this;

				// import base info
				field.Import(xnField);

				// import properties
				ReadProperties(field, xnCustom);

				// import blob
				XmlNodeWrapper xnPrivate = xnCustom as XmlNodeWrapper;
				// Only a concrete XmlNodeWrapper exposes its XML node, so other wrapper kinds skip
				// loading the private child nodes.
				if (xnPrivate != null)
					field.Load(xnPrivate.Node.ChildNodes);

				return field;
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Strings.FailedToCreateCustomField, assemblyName, className, ex.Message));
			}
		}

		/// <summary>
		/// Nodes that are missing leave the matching parts of the report unchanged. Scalar values
		/// are always reassigned, with the last argument of each read as the fallback: MaxPages 0,
		/// DoEvents true, IgnoreScriptErrors true, ExposeScriptObjects false.
		/// </summary>
		internal void ImportReport(XmlNodeWrapperBase node)
		{
			reportNameValue = Legacy.Utils.ReadString(node, "Name", null);


			// load ReportInfo
			XmlNodeWrapperBase xnReportInfo = node.SelectSingleNode("ReportInfo");
			if (xnReportInfo != null)
				reportInfo.ImportLegacyProps(xnReportInfo);

			// load data sources
			XmlNodeWrapperBase xnDataSource = node.SelectSingleNode("DataSource");
			// Only the first data source is imported, so dataSources must already hold at least
			// one entry.
			if (xnDataSource != null)
				dataSources[0].Import(xnDataSource);

			// load layout
			XmlNodeWrapperBase xnLayout = node.SelectSingleNode("Layout");
			if (xnLayout != null)
			{
				layout.LoadLegacyXml(xnLayout);
			}

			Legacy.Utils.ReadFont(Font, node, "Font");


			// load embedded fonts
			IList<XmlNodeWrapperBase> xnlFonts = node.SelectNodes("Fonts/Font");
			// Each embedded font becomes a new FontData that is appended to fontsCollection;
			// entries already present are kept.
			if (xnlFonts != null)
			{
				for (int i = 0; i < xnlFonts.Count; i++)
				{
					FontData fontData = new FontData(new FontHolder(null), FontEmbedType.None);
					fontData.Import(xnlFonts[i]);
					fontsCollection.Add(fontData);
				}
			}

			// load script-related props
			onOpenValue		= Legacy.Utils.ReadString(node, "OnOpen", null);
			onCloseValue		= Legacy.Utils.ReadString(node, "OnClose", null);
			onNoDataValue	= Legacy.Utils.ReadString(node, "OnNoData", null);
			onPageValue	= Legacy.Utils.ReadString(node, "OnPage", null);
			onErrorValue		= Legacy.Utils.ReadString(node, "OnError", null);
			globalScriptsValue = Legacy.Utils.ReadString(node, "GlobalScripts", null);

			maxPagesValue		= Legacy.Utils.ReadInt(node, "MaxPages", 0);
			this.doEventsValue = Legacy.Utils.ReadBool(node, "DoEvents", true);
			this.tagValue = Legacy.Utils.ReadTag(node, "Tag", null);
			this.growShrinkMode = Legacy.Utils.ReadEnum<GrowShrinkModeEnum>(node, "GrowShrinkMode", GrowShrinkModeEnum.C1Report);
			this.ignoreScriptErrorsValue = Legacy.Utils.ReadBool(node, "IgnoreScriptErrors", true);
			this.exposeScriptObjectsValue = Legacy.Utils.ReadBool(node, "ExposeScriptObjects", false);

			recordsPerPageValue = Legacy.Utils.ReadInt(node, "RecordsPerPage", 0);

			// RightToLeft is read from the Layout element rather than from the report element.
			rightToLeftOverride = Legacy.Utils.ReadNullableBool(xnLayout, "RightToLeft", default(bool?));

			// load behavior options
			this.BehaviorOptions.EnableAggregatesOnReportFields = true;
			XmlNodeWrapperBase xnBehavior = node.SelectSingleNode("CompatibilityOptions");
			if (xnBehavior != null)
				behaviorSettings.Import(xnBehavior);

			// load all report items
			string sVerAttr = node.GetAttr("version");
			// A missing version attribute becomes an empty string, so CreateStandardField never
			// receives null for it.
			if (sVerAttr == null)
				sVerAttr = string.Empty;

			// This is true when any field in the file has a BackStyle element, and it turns on the
			// background adjustment applied to every field below.
			bool bDrawShapeOnBottom = (node.SelectSingleNode("Fields/Field/BackStyle") != null);

			// load groups
			xnlFonts = node.SelectNodes("Groups/Group");
			if (xnlFonts != null)
			{
				for (int i = 0; i < xnlFonts.Count; i++)
				{
					Group grp = new Group();
					grp.ParentReport = this;
					grp.Import(xnlFonts[i]);
					groups.ItemList.Add(grp);
				}
			}

			// load sections
			xnlFonts = node.SelectNodes("Sections/Section");
			if (xnlFonts != null)
			{
				for (int i = 0; i < xnlFonts.Count; i++)
				{
					// find the right section
					int nSectIndex;
					XmlNodeWrapperBase xn = xnlFonts[i].SelectSingleNode("Type");
					if (xn != null)
					{
						// The target section comes from the Type element, parsed with the
						// invariant culture, or from the node's position when Type is missing or
						// not a number. For example, with 5 existing sections, Type 3 imports into
						// sections[3], while Type 7 or -1 creates a new Section of that type and
						// appends it.
						if (!int.TryParse(xn.GetInnerText(), NumberStyles.Any, CultureInfo.InvariantCulture, out nSectIndex))
							nSectIndex = i;
					}
					else
						nSectIndex = i;

					Section sect;
					if (nSectIndex < 0 || nSectIndex >= sections.Count)
					{
						sect = new Section(this, (SectionTypeEnum)nSectIndex, null, true);
						sections.ItemList.Add(sect);
					}
					else
					{
						sect = sections[nSectIndex];
					}
					sect.Import(xnlFonts[i]);
				}
			}

			// load fields
			xnlFonts = node.SelectNodes("Fields/Field");
			if (xnlFonts != null)
			{
				for (int i = 0; i < xnlFonts.Count; i++)
				{
					XmlNodeWrapperBase xnField = xnlFonts[i];
					FieldBase field;

					XmlNodeWrapperBase xnCustom = xnField.SelectSingleNode("CustomField");
					// A field is created as a standard field unless its CustomField element has
					// both a non-empty asm attribute and a non-empty class attribute.
					if (xnCustom == null || string.IsNullOrEmpty(xnCustom.GetAttr("asm")) || string.IsNullOrEmpty(xnCustom.GetAttr("class")))
					{
						field = CreateStandardField(xnField, sVerAttr);
					}
					else
					{
						// decode legacy native chart/map/superlabel
						string assemblyName = xnCustom.GetAttr("asm").ToLower(CultureInfo.InvariantCulture);
						string className = xnCustom.GetAttr("class");

						// Chart, QRCode and Gradient classes are rebuilt as native chart, barcode
						// and text fields, so their assemblies are never loaded. Every other class
						// goes to CreateCustomField.
						if (className.EndsWith(".Chart"))
						{
							field = CreateChartField(xnField, className);
						}
						else if (className.EndsWith(".QRCode"))
						{
							field = CreateBarCodeField(xnField);
						}
						else if (className.EndsWith(".Gradient"))
						{
							field =  CreateTextField(xnField);
						}
						else
						{
							field = CreateCustomField(xnField, xnCustom, assemblyName, className);
						}
					}

					// check whether fields are drawn on top of shapes
					if (bDrawShapeOnBottom)
					{
						// A field with its own BackStyle element keeps its colour, and so does a
						// field whose brush is not solid. Otherwise an opaque solid background is
						// made transparent.
						C1SolidBrush brush = field.Background as C1SolidBrush;
						if (brush != null && !C1Colors.IsTransparent(brush.Color) && xnField.SelectSingleNode("BackStyle") == null)
							brush.SetColor(C1Colors.Transparent);
					}

					fields.Items.Add(field);
				}
			}

			// Called once with the number of imported groups, after all groups, sections and
			// fields have been read.
			sections.AddGroupSections(groups.Count);

			// adjust odd heights of group band areas
			if (layout.Columns > 1)
			{
				// With more than one column, each section whose type is GroupHeader1 or later gets
				// flag 8 set from whether the column layout runs Down.
				bool columnLayoutDown = layout.ColumnLayout == ColumnLayoutEnum.Down;
				foreach (Section sect in sections)
				{
					if (sect.Type >= SectionTypeEnum.GroupHeader1 /* is group header/footer */ )
					{
						sect.SetFlag(8, columnLayoutDown);
					}
				}
			}

			foreach (Group grp in groups)
			{
				// disable empty group headers
				Section s = grp.SectionHeader;
				// A group loses its outline label value when its header section is hidden or when
				// FC.LEQ reports the header's height against 0.
				if (!s.Visible || FC.LEQ(s.Height, 0))
					grp.OutlineLabel.Value = null;
			}
		}

		internal partial class PropsCache<T> : C1PropsTable<T> where T : FlexReport
		{
#region set of constants
			private const string NameKey						= "Name";
			private const string MaxPagesKey					= "MaxPages";
			private const string IgnoreScriptErrorsKey			= "IgnoreScriptErrors";
			private const string ExposeScriptObjectsKey			= "ExposeScriptObjects";
			private const string OnOpenKey						= "OnOpen";
			private const string OnCloseKey						= "OnClose";
			private const string OnNoDataKey					= "OnNoData";
			private const string OnPageKey						= "OnPage";
			private const string OnErrorKey						= "OnError";
			private const string GlobalScriptsKey				= "GlobalScripts";
			private const string TagKey							= "Tag";
			private const string LabelOffsetKey					= "LabelOffset";
			private const string GrowShrinkModeKey				= "GrowShrinkMode";
			private const string RecordsPerPageKey				= "RecordsPerPage";
			private const string ReportInfoKey					= "ReportInfo";
			private const string BehaviorOptionsKey				= "BehaviorOptions";
			private const string LayoutKey						= "Layout";
			private const string FontKey						= "Font";
			private const string FontsKey						= "Fonts";
			private const string GroupsKey						= "Groups";
			private const string SectionsKey					= "Sections";
			private const string DataSourcesKey					= "DataSources";
			private const string ReportParametersKey			= "ReportParameters";
			private const string FieldsKey						= "Fields";
			private const string CultureKey						= "Culture";
			private const string WatermarkKey					= "Watermark";
			private const string OverlayKey						= "Overlay";
			private const string DataSourceNameKey				= "DataSourceName";
			private const string RightToLeftKey					= "RightToLeft";
#endregion

			/// <summary>
			/// Each RegisterProp call ties a key to a writer and a reader lambda that work directly
			/// on the report's backing fields. Writers skip content that has nothing to store:
			/// collections with a Count of 0, objects whose ShouldSerialize returns false, a null
			/// Tag, and RightToLeft when ShouldSerializeRightToLeft returns false.
			/// </summary>
			public PropsCache()
			{
				// Name and script strings go through WriteIfNotNullOrEmpty. Scalar writers receive
				// the same defaults that ImportReport falls back to, for example MaxPages 0 and
				// IgnoreScriptErrors true.
				RegisterProp(NameKey,					(w, rep) => w.WriteIfNotNullOrEmpty(NameKey, rep.reportNameValue), 
														(r, rep) => rep.reportNameValue = r.ReadString());
				RegisterProp(DataSourceNameKey,			(w, rep) => w.WriteString(DataSourceNameKey, rep.dataSourceName), 
														(r, rep) => rep.dataSourceName = r.ReadString());
				RegisterProp(MaxPagesKey,				(w, rep) => w.WriteInt(MaxPagesKey, rep.maxPagesValue, 0), 
														(r, rep) => rep.maxPagesValue = r.ReadInt());
				RegisterProp(IgnoreScriptErrorsKey,		(w, rep) => w.WriteBool(IgnoreScriptErrorsKey, rep.ignoreScriptErrorsValue, true), 
														(r, rep) => rep.ignoreScriptErrorsValue = r.ReadBool());
				RegisterProp(ExposeScriptObjectsKey,	(w, rep) => w.WriteBool(ExposeScriptObjectsKey, rep.exposeScriptObjectsValue, false), 
														(r, rep) => rep.exposeScriptObjectsValue = r.ReadBool());
				RegisterProp(OnCloseKey,				(w, rep) => w.WriteIfNotNullOrEmpty(OnCloseKey, rep.onCloseValue), 
														(r, rep) => rep.onCloseValue = r.ReadString());
				RegisterProp(OnErrorKey,				(w, rep) => w.WriteIfNotNullOrEmpty(OnErrorKey, rep.onErrorValue), 
														(r, rep) => rep.onErrorValue = r.ReadString());
				RegisterProp(OnNoDataKey,				(w, rep) => w.WriteIfNotNullOrEmpty(OnNoDataKey, rep.onNoDataValue), 
														(r, rep) => rep.onNoDataValue = r.ReadString());
				RegisterProp(OnOpenKey,					(w, rep) => w.WriteIfNotNullOrEmpty(OnOpenKey, rep.onOpenValue), 
														(r, rep) => rep.onOpenValue = r.ReadString());
				RegisterProp(OnPageKey,					(w, rep) => w.WriteIfNotNullOrEmpty(OnPageKey, rep.onPageValue), 
														(r, rep) => rep.onPageValue = r.ReadString());
				RegisterProp(GlobalScriptsKey,			(w, rep) => w.WriteIfNotNullOrEmpty(GlobalScriptsKey, rep.globalScriptsValue), 
														(r, rep) => rep.globalScriptsValue = r.ReadString());
				RegisterProp(TagKey,					(w, rep) => { if (rep.tagValue != null) w.WriteObject(TagKey, rep.tagValue, false, true); }, 
														(r, rep) => rep.tagValue = r.ReadObject());
				RegisterProp(LabelOffsetKey,			(w, rep) => w.WriteInt(LabelOffsetKey, rep.labelOffsetValue, 0), 
														(r, rep) => rep.labelOffsetValue = r.ReadInt());
				RegisterProp(GrowShrinkModeKey,			(w, rep) => w.WriteEnum(GrowShrinkModeKey, rep.growShrinkMode, GrowShrinkModeEnum.C1Report), 
														(r, rep) => rep.growShrinkMode = r.ReadEnum<GrowShrinkModeEnum>());
				RegisterProp(RecordsPerPageKey,			(w, rep) => w.WriteInt(RecordsPerPageKey, rep.recordsPerPageValue, 0), 
														(r, rep) => rep.recordsPerPageValue = r.ReadInt());
				// Object-valued readers fill the report's existing instances in place instead of
				// assigning new ones, so those instances must already exist when reading starts.
				RegisterProp(ReportInfoKey,				(w, rep) => { if (rep.reportInfo.ShouldSerialize()) w.WriteObject(ReportInfoKey, rep.reportInfo); }, 
														(r, rep) => r.ReadObject(rep.reportInfo));
				RegisterProp(BehaviorOptionsKey,		(w, rep) => { if (rep.behaviorSettings.ShouldSerialize()) w.WriteObject(BehaviorOptionsKey, rep.behaviorSettings); }, 
														(r, rep) => r.ReadObject(rep.behaviorSettings));
				RegisterProp(LayoutKey,					(w, rep) => w.WriteObject(LayoutKey, rep.layout), 
														(r, rep) => r.ReadObject(rep.layout));
				RegisterProp(FontKey,					(w, rep) => { }, 
														(r, rep) => r.ReadObject(rep.Font));
				RegisterProp(FontsKey,					(w, rep) => { if (rep.fontsCollection.ShouldSerialize()) w.WriteCollection(FontsKey, rep.fontsCollection); }, 
														(r, rep) => r.ReadCollection(rep.fontsCollection));
				RegisterProp(DataSourcesKey,			(w, rep) => { if (rep.dataSources.Count > 0) w.WriteCollection(DataSourcesKey, rep.dataSources); }, 
														(r, rep) => r.ReadCollection(rep.dataSources));
				RegisterProp(ReportParametersKey,		(w, rep) => { if (rep.Parameters.Count > 0) w.WriteCollection(ReportParametersKey, rep.Parameters); }, 
														(r, rep) => r.ReadCollection(rep.Parameters));
				RegisterProp(GroupsKey,					(w, rep) => { if (rep.groups.Count > 0) w.WriteCollection(GroupsKey, rep.groups); }, 
														(r, rep) => r.ReadCollection(rep.groups));
				RegisterProp(SectionsKey,				(w, rep) => { if (rep.sections.Count > 0) w.WriteCollection(SectionsKey, rep.sections); }, 
														(r, rep) => r.ReadCollection(rep.sections));
				// Fields are written with type names encoded as the full name plus the assembly
				// name. On reading, CreateUnsupportedField is passed as the handler for entries
				// that cannot be read normally.
				RegisterProp(FieldsKey,					(w, rep) => { if (rep.fields.Count > 0) w.WriteCollection(FieldsKey, rep.fields, false, C1TypeNameEncodingMode.FullNameAndAssemblyName, false, C1TypeNameEncodingMode.None, true); }, 
														(r, rep) => r.ReadCollection(rep.fields, null, rep.CreateUnsupportedField));
				// Unlike most entries, Culture has no guard here, so its writer is called on every
				// save.
				RegisterProp(CultureKey,				(w, rep) => w.WriteCultureInfo(CultureKey, rep.cultureInfoValue), 
														(r, rep) => rep.cultureInfoValue = r.ReadCultureInfo());
				RegisterProp(WatermarkKey,				(w, rep) => { if (rep.backgroundWatermark.ShouldSerialize()) w.WriteObject(WatermarkKey, rep.backgroundWatermark); }, 
														(r, rep) => r.ReadObject(rep.backgroundWatermark));
				RegisterProp(OverlayKey,				(w, rep) => { if (rep.overlayValue.ShouldSerialize()) w.WriteObject(OverlayKey, rep.overlayValue); }, 
														(r, rep) => r.ReadObject(rep.overlayValue));
				RegisterProp(RightToLeftKey,			(w, rep) => { if (rep.ShouldSerializeRightToLeft()) w.WriteNullableBool(RightToLeftKey, rep.rightToLeftOverride); }, 
														(r, rep) => rep.rightToLeftOverride = r.ReadNullableBool());
			}
		}
	}
}
