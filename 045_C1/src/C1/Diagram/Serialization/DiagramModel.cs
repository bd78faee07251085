using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using C1.Chart;
using C1.Chart.Serialization;
using DrawingColor = System.Drawing.Color;

namespace C1.Diagram.Serialization
{
    /// <summary>
    /// Provides the diagram serialization and initialization functions.
    /// </summary>
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DataContract]
    public class DiagramModel : ChartBaseModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramModel"/> class.
        /// </summary>
        public DiagramModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramModel"/> class.
        /// </summary>
        /// <param name="diagram">Diagram instance.</param>
        /// <param name="serializeData">Indicates whether to serialize list of items to the model.</param>
        public DiagramModel(IDiagram diagram, bool serializeData = false)
            : base(diagram)
        {
            // Copies the diagram settings, then snapshots nodes and edges in collection order, so
            // Load recreates them in that order.
            Direction = diagram.Direction;
            EdgeRouting = diagram.EdgeRouting;

            Binding = diagram.Binding;
            ChildItemsPath = diagram.ChildItemsPath;

            Nodes = new List<NodeModel>();
            foreach (INode node in diagram.Nodes)
            {
                Nodes.Add(new NodeModel(node));
            }

            Edges = new List<EdgeModel>();
            foreach (IEdge edge in diagram.Edges)
            {
                Edges.Add(new EdgeModel(edge));
            }

            // Serialize DataSource
			if (serializeData)
			{
				var ds = diagram.DataSource;
				if (ds != null)
					DataSource = new DataSourceModel(ds, CalcBindings(diagram), ChildItemsPath);
			}
        }

        /// <summary>
        /// Gets or sets direction of a diagram.
        /// </summary>
        [DataMember]
        public DiagramDirection Direction { get; set; }

        /// <summary>Returns whether to serialize the <see cref="Direction"/> property.</summary>
        public bool ShouldSerializeDirection()
        {
            // TopBottom and Rectilinear are the defaults, so only values that differ from them are
            // written.
            return Direction != DiagramDirection.TopBottom;
        }

        /// <summary>
        /// Returns <see cref="EdgeRouting"/> instance.
        /// </summary>
        [DataMember]
        public EdgeRouting EdgeRouting { get; set; } = EdgeRouting.Rectilinear;

        /// <summary>Returns whether to serialize the <see cref="EdgeRouting"/> property.</summary>
        public bool ShouldSerializeEdgeRouting()
        {
            return EdgeRouting != EdgeRouting.Rectilinear;
        }

        /// <summary>
        /// Gets or sets property name for nodes text binding.
        /// </summary>
        [DataMember]
        public string Binding { get; set; }

        /// <summary>
        /// Gets or sets the path to the collection of child items.
        /// </summary>
        /// <remarks>
        /// If you bind diagram to a hierarchical collection, you can specify this property for
        /// showing child items.
        /// </remarks>
        [DataMember]
        public string ChildItemsPath { get; set; }

        /// <summary>
        /// Gets the list of models of nodes, included in the diagram.
        /// </summary>
        [DataMember]
        [XmlArray]
        [XmlArrayItem(Type = typeof(NodeModel))]
        public List<NodeModel> Nodes { get; set; }

        /// <summary>
        /// Gets the list of models of edges, included in the diagram.
        /// </summary>
        [DataMember]
        [XmlArray]
        [XmlArrayItem(Type = typeof(EdgeModel))]
        public List<EdgeModel> Edges { get; set; }

        /// <summary>
        /// Gets the diagram data source model.
        /// </summary>
        [DataMember]
        public DataSourceModel DataSource { get; set; }

        private List<string> CalcBindings(IDiagram diagram)
        {
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(Binding))
            {
                // Binding may list several comma-separated property names; empty entries are
                // dropped, so "a,,b" gives a and b.
                string[] s = Binding.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (s.Length > 0)
                {
                    list.AddRange(s);
                }
            }
            return list;
        }

        /// <summary>
        /// Initializes a chart.
        /// </summary>
        /// <param name="chart">Chart instance.</param>
        public override void Load(IChartBase chart)
        {
			// Models for other chart types are ignored without any error.
			if (chart is IDiagram diagram)
			{
				// initialize ChartBase properties
				Load(chart, this);

				// initialize Diagram properties
				diagram.Clear();
				diagram.Direction = Direction;
                diagram.EdgeRouting = EdgeRouting;
				diagram.Binding = Binding;
				diagram.ChildItemsPath = ChildItemsPath;

                foreach (var item in Nodes)
                {
                    INode node = item.CreateNode(diagram);
                    diagram.AddNode(node, false);
                }

                // Edges are added after all nodes so their endpoints already exist.
                foreach (var item in Edges)
                {
                    IEdge edge = item.CreateEdge(diagram);
                    diagram.AddEdge(edge, false);
                }

                if (DataSource != null)
                {
                    // The restored source is cast to List<object>; any other type throws here.
                    diagram.DataSource = (List<object>)DataSource.RestoreDataSource(ChildItemsPath);
                }
            }
		}
    }
}
