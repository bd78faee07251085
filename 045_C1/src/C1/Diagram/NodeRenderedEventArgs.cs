using System;
using C1.Chart;

namespace C1.Diagram
{
    /// <summary>
    /// Provides data for the <see cref="Diagram.NodeRendered"/> event.
    /// </summary>
    public class NodeRenderedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of <see cref="NodeRenderedEventArgs"/>.
        /// </summary>
        /// <param name="engine">Render engine of chart.</param>
        /// <param name="node">Rendered node.</param>
        public NodeRenderedEventArgs(IRenderEngine engine, INode node)
        {
            // Handlers receive the same engine used for drawing, so any state they change carries
            // over to later drawing.
            Node = node;
            Engine = engine;
        }

        /// <summary>
        /// Gets a rendered node.
        /// </summary>
        public INode Node { get; private set; }
        /// <summary>
        /// Gets a render engine.
        /// </summary>
        public IRenderEngine Engine { get; private set; }
    }
}
