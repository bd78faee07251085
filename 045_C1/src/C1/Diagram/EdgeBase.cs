/*
 * Holds the data of a diagram link between two nodes: its endpoints, its label text and an arrow
 * style for each end. The text and arrow setters raise change notifications, and the explicit
 * IEdge members turn a Default arrow style into a concrete one using the owning diagram.
 */
using System.ComponentModel;
using C1.Chart;

namespace C1.Diagram
{
    /// <summary>
    /// Connects two diagram nodes.
    /// </summary>
    public class EdgeBase : DiagramElement, IEdge
    {
        /// <summary>
        /// Starts as an empty string so the value matches the DefaultValue("") attribute on Text
        /// and ToString falls through to the endpoint form.
        /// </summary>
        private string _text = "";
        ArrowStyle _sourceArrow, _targetArrow;

        ///<inheritdoc/>
        public INode Source { get; set; }

        ///<inheritdoc/>
        public INode Target { get; set; }

        ///<inheritdoc/>
        [DefaultValue("")]
        public string Text
        {
            get { return _text; }
            set
            {
                // Notifies only on a real change, so assigning the same text again raises no
                // PropertyChanged.
                if (_text != value)
                {
                    _text = value;
                    NotifyPropertyChanged("Text");
                }
            }
        }

        /// <summary>
        /// Gets or sets an arrow style at the start of the edge.
        /// </summary>
        [DefaultValue(ArrowStyle.Default)]
        public ArrowStyle SourceArrow
        {
            get { return _sourceArrow; }
            set
            {
                if (_sourceArrow != value)
                {
                    _sourceArrow = value;
                    NotifyPropertyChanged("SourceArrow");
                }
            }
        }

        /// <summary>
        /// Gets or sets an arrow style at the end of the edge.
        /// </summary>
        [DefaultValue(ArrowStyle.Default)]
        public ArrowStyle TargetArrow
        {
            get { return _targetArrow; }
            set
            {
                if (_targetArrow != value)
                {
                    _targetArrow = value;
                    NotifyPropertyChanged("TargetArrow");
                }
            }
        }

        /// <summary>
        /// Default defers to the diagram's edge style when the inherited diagram field is an
        /// IEdgeStyle; with no diagram, or one without that interface, the arrow resolves to None.
        /// </summary>
        ArrowStyle IEdge.ActualSourceArrow
        {
            get
            {
                if (SourceArrow == ArrowStyle.Default)
                    return (diagram as IEdgeStyle)?.SourceArrow ?? ArrowStyle.None;
                else
                    return SourceArrow;
            }
        }

        ArrowStyle IEdge.ActualTargetArrow
        {
            get
            {
                if (TargetArrow == ArrowStyle.Default)
                    return (diagram as IEdgeStyle)?.TargetArrow ?? ArrowStyle.None;
                else
                    return TargetArrow;
            }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Order of preference is the label text, then "Source-Target" built from the nodes'
            // own ToString, and finally the literal "Edge" when either endpoint is null.
            if (!string.IsNullOrEmpty(Text))
                return Text;
            else if (Source != null && Target != null)
                return string.Format("{0}-{1}", Source, Target);
            else
                return "Edge";
        }
    }
}
