using System.ComponentModel;
using C1.Chart;

namespace C1.Diagram
{
    /// <summary>
    /// Provides method prototypes for <see cref="FlexDiagram"/> elements.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IDiagramElement : IStyleProvider, INotifyPropertyChanged
    {
        /// <summary>
        /// Kept in step by the owning diagram as the element is added to or removed from its
        /// collections.
        /// </summary>
        IDiagram Diagram { get; set; }
        object Data { get; set; }
    }
}
