// Stand-in for C1.WPF.Core's IScrollViewerLargeScrolling: scroll-viewer content that can be told
// its scroll offset (the list view's panel implements it).
using System.Windows;

namespace C1.WPF.Core
{
    public interface IScrollViewerLargeScrolling
    {
        Point Offset { get; set; }
    }
}
