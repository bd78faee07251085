// Stand-in for C1.WPF.Viewer's enumerations that no file of the first commit declares; the members
// are those the viewer's files name.
namespace C1.WPF.Viewer
{
    /// <summary>
    /// The step of a text search reported by the SearchAction event.
    /// </summary>
    public enum FlexViewerSearchAction
    {
        SearchStarted,
        SearchCompleted,
    }
}
