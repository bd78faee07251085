using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using C1.Chart.Serialization;
using C1.Chart;
using C1.Chart.Standard;
using C1.Diagram.Serialization;
using System.Linq;

namespace C1.Diagram.Standard
{
    /// <summary>
    /// Represents a class that displays diagram consisting of a series of interconnected elements.
    /// </summary>
    public class FlexDiagram : FlexChartBase, IChartBase, IStyleProvider, IPalette, IBrushConverter, IDiagram, ISizeProvider, IRendererProvider, ILegendLabelsProvider, IChartSerializer, INodeStyle, IEdgeStyle
    {
        /// <summary>
        /// Renderer created once in the constructor and shared by hit testing, measuring, legend
        /// labels and node/edge lookups, so those all read the state of the last layout it
        /// produced.
        /// </summary>
        DiagramRenderer _renderer;
        ObservableCollection<Node> _nodes = new ObservableCollection<Node>();
        ObservableCollection<Edge> _edges = new ObservableCollection<Edge>();
        LayoutSettings _layoutSettings = new LayoutSettings();
        NodeStyle _nodeStyle = new NodeStyle();
        EdgeStyle _edgeStyle = new EdgeStyle();

        /// <summary>
        /// Get or set the method used to route edges between nodes in <see cref="FlexDiagram"/>.
        /// </summary>
        [DefaultValue(EdgeRouting.Rectilinear)]
        public EdgeRouting EdgeRouting { get; set; } = EdgeRouting.Rectilinear;

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexDiagram"/> class.
        /// </summary>
        public FlexDiagram()
        {
            _renderer = new DiagramRenderer(this);
            // Subscribing both collections to one handler keeps every element's Diagram
            // back-reference in step with membership; an element added before this line would
            // never get its Diagram set.
            Nodes.CollectionChanged += elements_CollectionChanged;
            Edges.CollectionChanged += elements_CollectionChanged;
        }

        /// <summary>
        /// Detaches removed items before attaching added ones, so a Replace that puts the same
        /// element back ends with it still attached to this diagram.
        /// </summary>
        private void elements_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Clear on an ObservableCollection raises Reset with OldItems null, so elements
            // cleared that way keep their old Diagram reference.
            if (e.OldItems != null)
            {
                foreach (IDiagramElement element in e.OldItems)
                {
                    element.Diagram = null;
                }
            }
            if (e.NewItems != null)
            {
                foreach (IDiagramElement element in e.NewItems)
                {
                    element.Diagram = this;
                }
            }
        }

        #region Public API
    
        /// <summary>
        /// Gets a collection of <see cref="Node"/> objects which represent the elements of the <see cref="C1.Diagram.Standard.FlexDiagram"/> class.
        /// </summary>
        public ObservableCollection<Node> Nodes
        {
            get { return _nodes; }
        }
        
        /// <summary>
        /// Gets a collection of <see cref="Edge"/> objects which represent the connections between nodes.
        /// </summary>
        public ObservableCollection<Edge> Edges
        {
            get { return _edges; }
        }

        /// <summary>
        /// Gets or sets the direction of the diagram layout.
        /// </summary>
        [DefaultValue(DiagramDirection.TopBottom)]
        public DiagramDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets the data source used to auto-generate nodes and edges on the diagram.
        /// </summary>
        [DefaultValue(null)]
        public object DataSource { get; set; }

        /// <summary>
        /// Gets or sets the path to the array or collection to create <see cref="Edges"/> from.
        /// </summary>
        [DefaultValue("")]
        public string Binding { get; set; }

        /// <summary>
        /// Gets or sets the path to the array or collection to create nested<see cref="Nodes"/> from.
        /// </summary>
        [DefaultValue("")]
        public string ChildItemsPath { get; set; }

        /// <summary>
        /// Gets the settings that define the look of nodes.
        /// </summary>
        public NodeStyle NodeStyle
        {
            get { return _nodeStyle; }
        }

        /// <summary>
        /// Gets the settings that define the look of edges.
        /// </summary>
        public EdgeStyle EdgeStyle
        {
            get { return _edgeStyle; }
        }

        /// <summary>
        /// Gets a <see cref="DiagramHitTestInfo"/> at the specified position.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <returns>A <see cref="DiagramHitTestInfo"/> object.</returns>
        public DiagramHitTestInfo HitTest(double x, double y)
        {
            return _renderer.HitTest(x, y);
        }

        /// <summary>
        /// Occurs when a node has been created.
        /// </summary>
        public event EventHandler<NodeCreatedEventArgs> NodeCreated;

        /// <summary>
        /// Occurs before a node is rendered.
        /// </summary>
        public event EventHandler<NodeRenderingEventArgs> NodeRendering;

        /// <summary>
        /// Occurs after a node is rendered.
        /// </summary>
        public event EventHandler<NodeRenderedEventArgs> NodeRendered;

        /// <summary>
        /// Occurs when an edge has been created.
        /// </summary>
        public event EventHandler<EdgeCreatedEventArgs> EdgeCreated;

        #endregion
        #region Misc - Implement interfaces

        ChartRendererBase IRendererProvider.CreateRenderer()
        {
            return _renderer;
        }

        IList<INode> IDiagram.Nodes
        {
            // Returns a fresh copy on every read; adding to or removing from this list does not
            // change Nodes.
            get { return Nodes.ToList<INode>(); }
        }

        IList<IEdge> IDiagram.Edges
        {
            // Returns a fresh copy on every read; changes to it do not reach Edges.
            get { return Edges.ToList<IEdge>(); }
        }

        _Margin IChartBase.GetMargin()
        {
            // Fixed margin of 8 on every side, whatever the style settings are.
            return new _Margin() { Left = 8, Right = 8, Top = 8, Bottom = 8 };
        }

        void IChartBase.Paint(IRenderEngine engine, double x, double y, double width, double height)
        {
            // Passing null asks for the diagram's own style rather than the Node or Edge style.
            var style = (this as IStyleProvider).GetStyle(null);
            if (style?.Fill != null)
            {
                // Stroke is cleared so the background rectangle is filled without an outline, and
                // the fill is reset afterwards so later drawing does not inherit it.
                engine.SetStroke(null);
                engine.SetFill(style.Fill);
                engine.DrawRect(x, y, width, height);
                engine.SetFill(null);
            }

            // Paint uses the shared _renderer, so layout done here is seen by HitTest, GetRect
            // and the legend labels.
            var renderer = _renderer;
            renderer?.RenderChart(this as IChartBase, engine, x, y, width, height);
        }

        _Size ISizeProvider.Measure(IRenderEngine engine)
        {
            return _renderer.Measure(engine);
        }

        object IChartSerializer.GetModel(bool format)
        {
            return new DiagramModel(this, format);
        }

        Type IChartSerializer.GetModelType()
        {
            return typeof(DiagramModel);
        }

        List<string> ILegendLabelsProvider.GetLegendLabels()
        {
            return _renderer.LegendLabels;
        }

        double IPalette.Alpha
        {
            // Palette colours are used at half opacity.
            get { return 0.5; }
        }

        LayoutSettings IDiagram.LayoutSettings
        {
            get { return _layoutSettings; }
        }

        /// <summary>
        /// Returns null when a NodeCreated handler cancels; callers must check for null before
        /// adding the node.
        /// </summary>
        INode IDiagram.CreateNode(object data, INode parent)
        {
            Node node = new Node();
            if (NodeCreated != null)
            {
                var args = new NodeCreatedEventArgs(node, parent, data);
                NodeCreated(this, args);
                if (args.Cancel)
                {
                    node = null;
                }
            }
            return node;
        }

        IEdge IDiagram.CreateEdge(INode source, INode target)
        {
            // Source and target that are not Node instances become null on the edge.
            Edge edge = new Edge() { Source = source as Node, Target = target as Node };
            if (EdgeCreated != null)
            {
                EdgeCreatedEventArgs args = new EdgeCreatedEventArgs(edge, source as Node, target as Node);
                EdgeCreated(this, args);
                if (args.Cancel)
                {
                    edge = null;
                }
            }
            // Null when an EdgeCreated handler cancels; callers must check for null.
            return edge;
        }

        /// <summary>
        /// False tells the renderer to skip drawing this node; with no handler the node is always
        /// drawn.
        /// </summary>
        bool IDiagram.OnNodeRendering(IRenderEngine engine, INode node)
        {
            if (NodeRendering != null)
            {
                var args = new NodeRenderingEventArgs(engine, node);
                NodeRendering(this, args);
                if (args.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        void IDiagram.OnNodeRendered(IRenderEngine engine, INode node)
        {
            NodeRendered?.Invoke(this, new NodeRenderedEventArgs(engine, node));
        }

        (double, double, double, double) IDiagram.GetRect(INode node)
        {
            return _renderer.GetRect(node);
        }

        IList<INode> IDiagram.GetNodes()
        {
            return _renderer.GetNodes();
        }

        IList<IEdge> IDiagram.GetEdges()
        {
            return _renderer.GetEdges();
        }

        void IDiagram.AddNode(INode node, bool bound)
        {
            // Bound elements come from DataSource and stay out of Nodes and Edges, so clearing or
            // rebinding the source never leaves stale user items behind.
            if (bound)
                return; // don't add to Nodes if populating items from dataset
            if (node is Node n)
            {
                Nodes.Add(n);
            }
        }

        void IDiagram.RemoveNode(INode node, bool bound)
        {
            if (bound)
                return; // don't remove from Nodes if populating items from dataset
            if (node is Node n)
            {
                Nodes.Remove(n);
            }
        }

        void IDiagram.AddEdge(IEdge edge, bool bound)
        {
            if (bound)
                return; // don't add to Edges if populating items from dataset
            if (edge is Edge e)
            {
                Edges.Add(e);
            }
        }

        void IDiagram.RemoveEdge(IEdge edge, bool bound)
        {
            if (bound)
                return; // don't remove from Edges if populating items from dataset
            if (edge is Edge e)
            {
                Edges.Remove(e);
            }
        }

        /// <summary>
        /// Bindings are reset before the collections are emptied, so nothing repopulates from the
        /// old source afterwards.
        /// </summary>
        void IDiagram.Clear()
        {
            DataSource = null;
            Binding = ChildItemsPath = "";
            Edges.Clear();
            Nodes.Clear();
        }

        protected override _Style GetStyle(string name)
        {
            // Node and Edge names map to the diagram-wide style objects; any other name falls
            // through to the base chart styles.
            if (name == "Node")
            {
                return NodeStyle.ToStyle();
            }
            if (name == "Edge")
            {
                return EdgeStyle.ToStyle();
            }
            return base.GetStyle(name);
        }

        #endregion

        Shape INodeStyle.Shape
        {
            get { return NodeStyle.Shape; }
            set { NodeStyle.Shape = value; }
        }

        ArrowStyle IEdgeStyle.SourceArrow
        {
            get { return EdgeStyle.SourceArrow; }
            set { EdgeStyle.SourceArrow = value; }
        }

        ArrowStyle IEdgeStyle.TargetArrow
        {
            get { return EdgeStyle.TargetArrow; }
            set { EdgeStyle.TargetArrow = value; }
        }
    }
}
