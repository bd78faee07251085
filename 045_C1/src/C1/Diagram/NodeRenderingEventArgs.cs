using C1.Chart;

namespace C1.Diagram
{
	/// <summary>
	/// Provides data for the <see cref="Diagram.NodeRendering"/> event.
	/// </summary>
	public class NodeRenderingEventArgs : NodeRenderedEventArgs
	{
		/// <summary>
		/// Initializes a new instance of <see cref="NodeRenderingEventArgs"/>.
		/// </summary>
		public NodeRenderingEventArgs(IRenderEngine engine, INode node) : base(engine, node)
		{
		}

		/// <summary>
		/// Gets or sets whether subsequent rendering shall be cancelled.
		/// </summary>
		public bool Cancel { get; set; }
	}
}
