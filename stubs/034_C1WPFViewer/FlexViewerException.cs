// Stand-in for C1.WPF.Viewer's FlexViewerException (no file of the first commit declares it): the
// exception the pane throws when an operation is refused.
using System;

namespace C1.WPF.Viewer
{
    public class FlexViewerException : Exception
    {
        public FlexViewerException(string message) : base(message)
        {
        }
    }
}
