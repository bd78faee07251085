/*
 * Defines what a diagram control offers its renderer and data binding: nodes and edges, layout
 * direction and routing, factory and add/remove calls, binding paths and render hooks. In
 * FlexDiagram, Nodes and Edges return new lists copied from its collections, while GetNodes and
 * GetEdges come from the renderer.
 */
using System.Collections.Generic;
using System.ComponentModel;
using C1.Chart;
using C1.Chart.Serialization;

namespace C1.Diagram
{
    /// <summary>
    /// Provides method prototypes for <see cref="FlexDiagram"/>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IDiagram : IChartBase, IStyleProvider, IPalette, IBrushConverter, ISizeProvider
    {
        // nodes and edges
        IList<INode> Nodes { get; }
        IList<IEdge> Edges { get; }
        IList<INode> GetNodes();
        IList<IEdge> GetEdges();

        // layout
        DiagramDirection Direction { get; set; }
        EdgeRouting EdgeRouting { get; set; }

        // data
        INode CreateNode(object data = null, INode parent = null);
        /// <summary>
        /// FlexDiagram returns null from CreateNode and CreateEdge when a NodeCreated or
        /// EdgeCreated handler sets Cancel.
        /// </summary>
        IEdge CreateEdge(INode source, INode target);
        /// <summary>
        /// When bound is true, FlexDiagram leaves its Nodes and Edges collections unchanged, so
        /// elements generated from data stay out of them.
        /// </summary>
        void AddNode(INode node, bool bound);
        void RemoveNode(INode node, bool bound);
        void AddEdge(IEdge edge, bool bound);
        void RemoveEdge(IEdge edge, bool bound);
        void Clear();
        object DataSource { get; set; }
        string Binding { get; set; }
        string ChildItemsPath { get; set; }
        LayoutSettings LayoutSettings { get; }

        // events/hit
        bool OnNodeRendering(IRenderEngine engine, INode node);
        /// <summary>
        /// FlexDiagram raises NodeRendered here; OnNodeRendering returns false when a NodeRendering
        /// handler sets Cancel.
        /// </summary>
        void OnNodeRendered(IRenderEngine engine, INode node);
        (double x, double y, double width, double height) GetRect(INode node);
    }
}
