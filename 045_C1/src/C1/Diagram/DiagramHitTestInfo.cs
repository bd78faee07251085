using System;
namespace C1.Diagram
{
    /// <summary>
    /// Represents diagram hit test information.
    /// </summary>
    public class DiagramHitTestInfo
    {
        /// <summary>
        /// Gets the x-coordinate.
        /// </summary>
        public double X { get; internal set; }

        /// <summary>
        /// Gets the y-coordinate.
        /// </summary>
        public double Y { get; internal set; }

        /// <summary>
        /// Gets an index of the item under the coordinates.
        /// </summary>
        /// <remarks>
        /// If there is no item under the coordinates,
        /// <see cref="Index"/> property value is equal to -1.
        /// </remarks>
        public int Index { get; internal set; } = -1;

        /// <summary>
        /// Gets information about the diagram part.
        /// </summary>
        public DiagramPart Part { get; internal set; }

        /// <summary>
        /// Gets the diagram element. This can be an instance of <see cref="Edge"/> or <see cref="Node"/>.
        /// </summary>
        public IDiagramElement Element { get; internal set; }

        /// <summary>
        /// Gets the diagram element item. The item can correspond to the <see cref="Element"/> or can be its child. 
        /// </summary>
        public object Item { get; internal set; }

        /// <summary>
        /// Gets the distance in pixels between a diagram element and actual clicking coordinates. 
        /// It is set for links or nodes without filling.
        /// </summary>
        /// <remarks>
        /// If there is no item under the coordinates, <see cref="Distance"/> property value
        /// is equal to <see cref="double.NaN"/>.
        /// </remarks>
        public double Distance { get; internal set; } = double.NaN;
    }
}
