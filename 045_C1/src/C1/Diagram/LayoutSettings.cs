using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.Diagram
{
	/// <summary>
	/// Includes properties, allowing to customize the diagram layout.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class LayoutSettings
	{
		/// <summary>
		/// Nodes pinned to the first and last layers; the layout reads them through MinLayerNodes
		/// and MaxLayerNodes.
		/// </summary>
		private List<INode> _pinnedMin = new List<INode>();
		private List<INode> _pinnedMax = new List<INode>();

		internal List<INode> MinLayerNodes
		{
			get { return _pinnedMin; }
		}

		internal List<INode> MaxLayerNodes
		{
			get { return _pinnedMax; }
		}

		/// <summary>
		/// Allows pinning nodes to the minimum layer.
		/// </summary>
		/// <param name="nodes">Nodes to pin.</param>
		/// <remarks>
		/// If there is a link from a pinned node, or links are not set,
		/// the node is pinned; else the node is added to the next layer.
		/// </remarks>
		public void PinToMinLayer( params INode[] nodes )
		{
			// Duplicates are not filtered, so pinning the same node twice lists it twice.
			_pinnedMin.AddRange( nodes );
		}

		/// <summary>
		/// Allows pinning nodes to the maximum layer.
		/// </summary>
		/// <param name="nodes">Nodes to pin.</param>
		/// <remarks>
		/// If there is a link to a pinned node, or links are not set,
		/// the node is pinned; else the node is added to the next layer.
		/// </remarks>
		public void PinToMaxLayer( params INode[] nodes )
		{
			_pinnedMax.AddRange( nodes );
		}

		/// <summary>
		/// Clears the list of the pinned nodes.
		/// </summary>
		public void Clear()
		{
			// Both lists are emptied together; there is no way to clear only one side.
			_pinnedMin.Clear();
			_pinnedMax.Clear();
		}
	}
}
