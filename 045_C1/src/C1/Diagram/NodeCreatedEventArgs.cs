using System.ComponentModel;

namespace C1.Diagram
{
    /// <summary>
    /// Provides data for the <see cref="Diagram.NodeCreating"/> event.
    /// </summary>
    public class NodeCreatedEventArgs : CancelEventArgs
    { 
        /// <summary>
        /// Initializes a new instance of <see cref="NodeCreatedEventArgs"/>.
        /// </summary>
        /// <param name="node">Created node.</param>
        /// <param name="parentNode">Target node.</param>
        /// <param name="data">Item created as the node content.</param>
        public NodeCreatedEventArgs(INode node, INode parentNode, object data)
        {
            // The constructor stores all three values; the instance inherits Cancel from
            // CancelEventArgs.
            Node = node;
            Data = data;
            ParentNode = parentNode;
        }

        /// <summary>
        /// Gets the item, created as the node content.
        /// </summary>
        public object Data { get; private set; }

        /// <summary>
        /// Gets a created <see cref="INode"/>.
        /// </summary>
        public INode Node { get;  private set; }

        /// <summary>
        /// Gets a target node.
        /// </summary>
        public INode ParentNode { get; private set; }
    }
}
