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

    /// <summary>
    /// The rotation of the pages in the view.
    /// </summary>
    public enum FlexViewerRotateView
    {
        NoRotation,
        Rotation90Clockwise,
        Rotation180,
        Rotation90CounterClockwise,
    }

    /// <summary>
    /// Where a non-paginated document stands across the view.
    /// </summary>
    public enum FlexViewerContentAlignment
    {
        Near,
        Center,
        Far,
    }

    /// <summary>
    /// The scroll bars the pane shows.
    /// </summary>
    public enum FlexViewerScrollBars
    {
        None,
        Horizontal,
        Vertical,
        Both,
    }

    /// <summary>
    /// How the zoom factor is chosen.
    /// </summary>
    public enum FlexViewerZoomMode
    {
        Custom,
        ActualSize,
        PageWidth,
        WholePage,
    }

    /// <summary>
    /// The direction in which the thumbnails are laid out and scrolled.
    /// </summary>
    public enum FlexViewerThumbScrollDirection
    {
        Vertical,
        Horizontal,
    }

    /// <summary>
    /// The operation in which an error reported by the OperationError event occurred.
    /// </summary>
    public enum FlexViewerErrorOperation
    {
        Unexpected,
        Generate,
        Export,
        Print,
        FindAction,
        CustomAction,
    }

    /// <summary>
    /// How the pages are scrolled: one continuous strip, continuous with snapping to a page, or
    /// one page (set) at a time.
    /// </summary>
    public enum ScrollMode
    {
        Continuous,
        ContinuousPage,
        ContinuousSnapPage,
        Paginated,
    }
}
