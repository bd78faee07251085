using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using C1.Chart;
using C1.Chart.Serialization;

namespace C1.Diagram.Serialization
{
    /// <summary>
    /// Represents a serializable data-contract for an edge element.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DataContract]
    [Serializable]
    public class EdgeModel
    {
        /// <summary>
        /// Gets or sets the style of the source arrow for the edge.
        /// The default value is <see cref="C1.Chart.ArrowStyle.None"/>.
        /// </summary>
        [DataMember]
        public ArrowStyle SourceArrow { get; set; } = ArrowStyle.None;
        /// <summary>
        /// Gets or sets the style of the target arrow for the edge.
        /// The default value is <see cref="C1.Chart.ArrowStyle.None"/>.
        /// </summary>
        [DataMember]
        public ArrowStyle TargetArrow { get; set; } = ArrowStyle.None;

        /// <summary>
        /// Position of the source node in the diagram's Nodes list, or -1 when the edge has no
        /// source or no diagram. Edges store indexes, not node references, so nodes must be
        /// recreated in the same order before edges.
        /// </summary>
        [DataMember]
        public int SourceIndex { get; set; } = -1;
        /// <summary>
        /// Position of the target node in the diagram's Nodes list, or -1 when unset; same ordering
        /// rule as SourceIndex.
        /// </summary>
        [DataMember]
        public int TargetIndex { get; set; } = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeModel"/> class.
        /// </summary>
        public EdgeModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeModel"/> class with the specified edge.
        /// </summary>
        /// <remarks>
        /// Initializes a new instance of the <see cref="EdgeModel"/> class with the specified edge
        ///     model.
        /// </remarks>
        /// <param name="edge">The edge for which to create the data-contract object.</param>
        public EdgeModel(IEdge edge)
        {
            Text = edge.Text;
            SourceArrow = edge.SourceArrow;
            TargetArrow = edge.TargetArrow;

            // A node that is not in the diagram yields -1 from IndexOf, which CreateEdge treats
            // the same as no endpoint.
            SourceIndex = IndexOf(edge.Diagram, edge.Source);
            TargetIndex = IndexOf(edge.Diagram, edge.Target);
        }
        /// <summary>
        /// Returns -1 for a null diagram or node so a detached edge still serializes without
        /// throwing.
        /// </summary>
        int IndexOf(IDiagram diagram, INode node)
        {
            if (diagram == null || node == null)
                return -1;
            return diagram.Nodes.IndexOf(node);
        }

        /// <summary>
        /// Determines whether the source arrow for the egde needs to be saved.
        /// </summary>
        public bool ShouldSerializeSourceArrow() => SourceArrow != Chart.ArrowStyle.None;
        /// <summary>
        /// Determines whether the target arrow for the edge needs to be saved.
        /// </summary>
        public bool ShouldSerializeTargetArrow() => TargetArrow != Chart.ArrowStyle.None;

        /// <summary>
        /// Gets or sets the text for the edge.
        /// </summary>
        [DataMember]
        public string Text { get; set; }
        /// <summary>
        /// Determines whether the text for the edge needs to be saved.
        /// </summary>
        public bool ShouldSerializeText() => !string.IsNullOrEmpty(Text);

        /// <summary>
        /// Creates a new corresponding <see cref="IEdge"/> object and adds it to specified <see cref="IDiagram"/> object.
        /// </summary>
        /// <param name="diagram">The <see cref="IDiagram"/> for the edge.</param>
        /// <returns>A <see cref="IEdge"/> object.</returns>
        public IEdge CreateEdge(IDiagram diagram)
        {
            // The edge is created unconnected and endpoints are assigned afterwards, because the
            // indexes may not resolve.
            IEdge edge = diagram.CreateEdge(null, null);
            edge.Text = Text;
            edge.SourceArrow = SourceArrow;
            edge.TargetArrow = TargetArrow;
            IList<INode> nodes = diagram.Nodes;
            // An index of -1 or one past the current node count, for example 5 when only 3 nodes
            // were restored, leaves that end unset instead of throwing.
            if (SourceIndex >= 0 && SourceIndex < nodes.Count)
                edge.Source = nodes[SourceIndex];
            if (TargetIndex >= 0 && TargetIndex < nodes.Count)
                edge.Target = nodes[TargetIndex];
            return edge;
        }
    }
}
