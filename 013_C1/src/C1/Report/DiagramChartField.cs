/*
 * Hosts a diagram chart inside a report field. The field owns one DiagramChart, created with the
 * field as its owner. A static property table persists three things: the data source name, the
 * diagram as raw XML, and each node's title image. At render time InternalBuildBrick calls
 * InternalBuildChart, which calls BuildFlexDiagram; when a data source name is set, each record of
 * that source is copied into a PropertyBag and the list becomes the diagram's DataSource. Any
 * exception while building becomes an error brick, and styles are built lazily into m_StyleCache
 * whenever it holds none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using C1.Document.FlexChart;
using C1.Document.Serialization;
using C1.Report.Rendering;

#pragma warning disable CS3001 // Argument type is not CLS-compliant
namespace C1.Report
{
	public class DiagramChartField : FieldBase
	{
		/// <summary>
		/// Null or empty means unbound: GetDataSource returns null and the diagram keeps the nodes
		/// it already has.
		/// </summary>
		string _dataSourceName = null;

		C1.Document.FlexChart.DiagramChart _diagramChart;

		public DiagramChartField()
		{
			// Created once per field and never replaced; Diagram, serialization, AssignFrom and
			// BuildFlexDiagram all work on this same instance.
			_diagramChart = new DiagramChart(this);
		}

		[Browsable(true)]
		[CLSCompliant(false)]
		public C1.Diagram.Standard.FlexDiagram Diagram
		{
			get
			{
				return _diagramChart;
			}
		}

		protected override C1.Document.Serialization.IC1PropsTable GetPropsTable()
		{
			return _docPropsTable;
		}

		protected internal override ReportObject CreateSame()
		{
			return new DiagramChartField();
		}

		/// <summary>
		/// Shared by every DiagramChartField; GetPropsTable returns it, so these registered writers
		/// and readers drive persistence.
		/// </summary>
		private static readonly DiagramChartPropsTable<DiagramChartField> _docPropsTable = new DiagramChartPropsTable<DiagramChartField>();

		internal class DiagramChartPropsTable<T> : FieldBase.PropsTable<T> where T : DiagramChartField
		{
			private const string _DiagramKey = "Diagram";
			private const string _DataSourceNameKey = "DataSourceName";
			private const string _NodeImagesKey = "NodeImages";

			public DiagramChartPropsTable()
			{
				// The writer emits nothing for a null or empty name, so a file without this entry
				// loads as unbound.
				RegisterProp(_DataSourceNameKey, (w, o) => w.WriteIfNotNullOrEmpty(_DataSourceNameKey, o._dataSourceName), (r, o) => o._dataSourceName = r.ReadString());
				RegisterProp(_DiagramKey, (w0, o) => {
					var r = new System.Xml.XmlWriterSettings
					{
						Indent = true,
						OmitXmlDeclaration = true,
						IndentChars = "  ",
						NewLineChars = "\n",
						NewLineHandling = System.Xml.NewLineHandling.Replace
					};
					// The diagram is serialized by the chart serializer and written raw inside a
					// Diagram element, bypassing the property writer; the cast below requires the
					// writer to be a C1XmlWriter.
					var xml = C1.Chart.Serialization.Serializer.SerializeToXml(o._diagramChart, true, r);
					System.Xml.XmlWriter w = (w0 as C1XmlWriter).XmlWriter;
					w.WriteStartElement(_DiagramKey);
					w.WriteRaw(xml.ToCharArray(), 0, xml.Length);
					w.WriteEndElement();
				}, (r0, o) => {
					// The element's XML is deserialized into the existing _diagramChart instance
					// rather than a new one.
					string xml = r0.ReadXmlString();
					C1.Chart.Serialization.Serializer.DeserializeFromXml(o._diagramChart, xml);
				});
				RegisterProp(_NodeImagesKey, 
					(w, o) => {
						// Images that are not already PictureHolders are wrapped with FromObject,
						// so the list holds one entry per node in node order.
						var l = o._diagramChart.Nodes.Select(c => c.TitleImage as PictureHolder ?? PictureHolder.FromObject(c.TitleImage, null)).ToList();
						w.WriteCollection(_NodeImagesKey, l, false, false, false, true);
					},
					(r, o) => {
						var l = new System.Collections.ObjectModel.Collection<PictureHolder>();
						r.ReadCollection(l, typeof(PictureHolder));
						// Images are matched to nodes by position, capped at the smaller count: 5
						// stored images and 3 nodes restore only the first 3, and with no nodes
						// yet nothing is restored.
						for (int i = 0, c = Math.Min(l.Count, o._diagramChart.Nodes.Count); i < c; i++)
						{
							// Empty holders are skipped, so those nodes keep whatever title image
							// they already have.
							if (l[i].Type != PictureHolderType.Empty)
							{
								o._diagramChart.Nodes[i].TitleImage = l[i];
							}
						}
					});
			}
		}

		#region ** implementations

		/// <summary>
		/// A record whose values are exposed through ICustomTypeDescriptor as object-typed
		/// properties, one per stored name, so binding code that uses TypeDescriptor sees each data
		/// field as a property.
		/// </summary>
		internal class PropertyBag : ICustomTypeDescriptor
		{
			Dictionary<string, object> _values = new Dictionary<string, object>();

			public void SetProperty(string n, object v)
			{
				// Setting an existing name overwrites its value.
				_values[n] = v;
			}

			#region Custom Type Descriptor Implementation
			PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
			{
				// Builds one descriptor per stored key; the attributes are passed to each
				// descriptor but filter nothing.
				var props = _values.Keys.Select(propName => new PropertyBagDescriptor(propName, attributes)).ToArray();
				return new PropertyDescriptorCollection(props);
			}

			PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
			{
				return (this as ICustomTypeDescriptor).GetProperties(null);
			}

			object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
			{
				return this;
			}

			AttributeCollection ICustomTypeDescriptor.GetAttributes() { return new AttributeCollection(null); }
			string ICustomTypeDescriptor.GetClassName() { return null; }
			string ICustomTypeDescriptor.GetComponentName() { return null; }
			TypeConverter ICustomTypeDescriptor.GetConverter() { return null; }
			EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return null; }
			PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return null; }
			object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return null; }
			EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return new EventDescriptorCollection(null); }
			EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return new EventDescriptorCollection(null); }

			private class PropertyBagDescriptor : PropertyDescriptor
			{
				public PropertyBagDescriptor(string name, Attribute[] attributes) : base(name, attributes) { }
				public override object GetValue(object component)
				{
					// Looks the value up by the descriptor's Name; descriptors are created only
					// from the bag's own keys.
					return ((PropertyBag)component)._values[Name];
				}

				public override bool IsReadOnly
				{
					get { return false; }
				}

				public override Type ComponentType
				{
					get { return typeof(PropertyBag); }
				}

				public override Type PropertyType
				{
					get { return typeof(object); }
				}

				public override void SetValue(object component, object value)
				{
					((PropertyBag)component)._values[Name] = value;
				}

				public override bool CanResetValue(object component) { return false; }
				public override void ResetValue(object component) { }
				/// <summary>
				/// Returns false, so these values are reported as not needing serialization.
				/// </summary>
				public override bool ShouldSerializeValue(object component) { return false; }
			}
			#endregion Custom Type Descriptor Implementation
		}

		internal bool ShouldSerializeDataSourceName()
		{
			return !string.IsNullOrEmpty(_dataSourceName);
		}

		internal void ResetDataSourceName()
		{
			_dataSourceName = null;
		}

		[C1Category("Data")]
		[C1Description("DataSourceName", "The diagram's data source. The default is null to use Nodes (unboun mode).")]
		public string DataSourceName
		{
			get
			{
				return _dataSourceName;
			}
			set 
			{
				// Notifies only when the value actually changes.
				if (_dataSourceName != value)
				{
					_dataSourceName = value;
					OnPropertyChanged();
				}
			}
		}

		public override void AssignFrom(ReportObject source, bool assignName)
		{
			base.AssignFrom(source, assignName);

			if (source is DiagramChartField src)
			{
				// Copies by serializing the source diagram to XML and deserializing into this
				// field's own diagram, so the two do not share nodes.
				C1.Chart.Serialization.Serializer.DeserializeFromXml(_diagramChart, 
					C1.Chart.Serialization.Serializer.SerializeToXml(src._diagramChart));
				// Only title images that are PictureHolders get a fresh holder copied from the
				// source, so the copy does not share them with the source.
				for (int i = 0; i < Diagram.Nodes.Count; i++)
				{
					if (src.Diagram.Nodes[i].TitleImage is PictureHolder result)
					{
						PictureHolder holder = new PictureHolder();
						PictureHolder.Assign(ref holder, result);
						Diagram.Nodes[i].TitleImage = holder;
					}
				}
			}
		}

		protected DataSource GetDataSource()
		{
			if (string.IsNullOrEmpty(_dataSourceName))
			{
				return null;
			}

			// An unknown name throws; InternalBuildBrick catches this and renders an error message
			// in place of the diagram.
			DataSource ds = ParentReport.DataSources.FindByName(_dataSourceName);
			if (ds == null)
			{
				throw new Exception(string.Format(Strings.FlexChartDataSourceNotFound, _dataSourceName));
			}

			return ds;
		}

		protected IDrawAndHitTest BuildFlexDiagram(C1.Document.FlexChart.Chart res)
		{
			DataSource ds = GetDataSource();
			if (ds != null)
			{
				ds.Open(null);
				DataScope ds1 = new DataHandlerDataScope(ds.DataHandler, ds, ds.Name);
				// The scope is pushed while records are read and popped in finally, even if
				// reading throws.
				ParentReport.PushDataScope(ds1);
				try
				{
					var dh = ds.DataHandler;
					var nodes = new List<object>();
					// Walks from the first record to EOF, reading field values at the current
					// position: 3 records with fields Id and Parent give 3 bags, each holding Id
					// and Parent.
					dh.MoveFirst();

					var fields = dh.Fields;
					while (!dh.EOF())
					{
						var tempObj = new PropertyBag();
						foreach (DataField f in fields)
						{
							tempObj.SetProperty(f.Name, f.Value);
						}
						nodes.Add(tempObj);

						dh.MoveNext();
					}
					// Each build replaces the previous binding list.
					_diagramChart.DataSource = nodes;
				}
				finally
				{
					ParentReport.PopDataScope();
				}
			}
			// Returns the same diagram whether or not data was bound.
			return this._diagramChart;
		}

		/// <summary>
		/// Wraps the diagram in a RenderFlexChart and its fragment, then copies split behaviors,
		/// style parents and render bounds onto the new brick.
		/// </summary>
		FlexChartFieldBrick InternalBuildChart()
		{
			var retVal = new FlexChartFieldBrick(this);
			var flexDiagram = BuildFlexDiagram(null);
			retVal.RenderFlexChart = new C1.Document.RenderFlexChart()
			{
				Chart = flexDiagram
			};
			retVal.RenderFragment = new C1.Document.RenderFlexChartFragment(retVal.RenderFlexChart);
			retVal.SplitHorzBehavior = SplitHorzBehavior;
			retVal.SplitVertBehavior = SplitVertBehavior;

			if (m_StyleCache.Style == null)
			{
				UpdateStyles();
			}

			retVal.RenderFlexChart.Style.Parents = m_StyleCache.Style;

			retVal.Bounds = m_RenderBounds;

			return retVal;
		}

		/// <summary>
		/// If building throws, an error brick takes the diagram's place, so the report still
		/// renders.
		/// </summary>
		protected override FieldBrickBase InternalBuildBrick(C1.Report.Rendering.SubSectionBrick subSectionBrick)
		{
			FieldBrickBase brick;
			try
			{
				brick = InternalBuildChart();
				if (m_StyleCache.Style == null)
				{
					UpdateStyles();
				}
				brick.RenderObject.Style.Parents= m_StyleCache.Style;
			}
			catch (Exception ex)
			{
				brick = ParentReport.BuildErrorMessageBrick(this, string.Format(Strings.FlexChartCanNotRender + "\r\n\r\n", Name), ex);
			}

			// add into parent
			subSectionBrick.RenderObject.ChildObjects.Add(brick.RenderObject);
			subSectionBrick.RenderFragment.ChildFragments.Add(brick.RenderFragment);

			// Split behaviors and bounds are set here again so the error brick gets them too.
			brick.SplitHorzBehavior = SplitHorzBehavior;
			brick.SplitVertBehavior = SplitVertBehavior;

			brick.Bounds = m_RenderBounds;

			return brick;
		}

		/// <summary>
		/// Builds a style key from this field and has the cache build a style from it.
		/// </summary>
		private void UpdateStyles()
		{
			var key = new StyleKey();
			BuildStyleKey(key);
			m_StyleCache.BuildStyle(key);
		}

		/// <summary>
		/// A refresh rebuilds and reattaches the style only when the cache is empty; other brick
		/// types are ignored.
		/// </summary>
		protected override void InternalRefreshBrick(FieldBrickBase brick)
		{
			if (brick is FlexChartFieldBrick flexBrick)
			{
				if (m_StyleCache.Style == null)
				{
					UpdateStyles();
					flexBrick.RenderObject.Style.Parents = m_StyleCache.Style;
				}
			}
		}

		/// <summary>
		/// Auto-sizing reports the client size, so the diagram's content does not affect the
		/// field's measured size.
		/// </summary>
		protected override double GetContentAutoHeight(double width)
		{
			return GetClientHeight();
		}

		protected override double GetContentAutoWidth(double height)
		{
			return GetClientWidth();
		}

		protected override void GetContentAutoSize(out double width, out double height)
		{
			width = GetClientWidth();
			height = GetClientHeight();
		}

		#endregion
	}
}
