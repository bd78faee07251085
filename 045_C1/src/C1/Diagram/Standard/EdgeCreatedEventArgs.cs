using System.ComponentModel;

#nullable disable

namespace C1.Diagram.Standard
{
  /// <summary>
  /// Represents the event data for edge creation.
  /// </summary>
  public class EdgeCreatedEventArgs : CancelEventArgs
  {
    /// <summary>
    /// Source and target are passed separately from the edge so handlers can inspect them before
    /// the event's Cancel flag is read.
    /// </summary>
    internal EdgeCreatedEventArgs(Edge edge, Node source, Node target)
    {
      Edge = edge;
      Source = source;
      Target = target;
    }

    /// <summary>
    /// Gets or sets the resulting <see cref="Edge"/> instance.
    /// </summary>
    public Edge Edge{ get; private set; }

    /// <summary>
    /// Gets or sets the source <see cref="Node"/>.
    /// </summary>
    public Node Source{ get; private set; }

    /// <summary>
    /// Gets or sets the target <see cref="Node"/>.
    /// </summary>
    public Node Target{ get; private set; }
  }
}
