// Stand-in for C1.WPF.Core's C1DragEventArgs: the event data that a drag step and the end of a
// drag share (the input event and its position), as the docking splitter reads both through it.
using System.Windows;

namespace C1.WPF.Core
{
    public class C1DragEventArgs : C1InputEventArgs
    {
        internal C1DragEventArgs(UIElement source, RoutedEventArgs originalEventArgs)
            : base(source, originalEventArgs)
        {
        }
    }
}
