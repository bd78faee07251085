// Stand-in for C1.WPF.Calendar's enums, written from C1Calendar and C1MultiMonthCalendar: the
// view modes (stepped through in this order, Month to Decade), the calendar systems, the mouse-over
// highlight modes, the view-mode animation modes and the control themes.
namespace C1.WPF.Calendar
{
    /// <summary>
    /// The period a calendar shows; the order is the zoom order (Month, then Year, then Decade).
    /// </summary>
    public enum CalendarViewMode
    {
        Month,
        Year,
        Decade
    }

    /// <summary>
    /// The calendar system the dates are shown in: the culture's own, Gregorian or Japanese.
    /// </summary>
    public enum CalendarType
    {
        Default,
        Gregorian,
        Japanese
    }

    /// <summary>
    /// Whether the slot under the mouse is highlighted.
    /// </summary>
    public enum CalendarMouseOverMode
    {
        None,
        Slot
    }

    /// <summary>
    /// How the views zoom when the view mode changes: Zoom scales in the direction of the change,
    /// ZoomOutIn always shrinks the old view and grows the new one.
    /// </summary>
    public enum CalendarViewModeAnimationMode
    {
        Zoom,
        ZoomOutIn
    }

    /// <summary>
    /// The theme of a control when none is set explicitly.
    /// </summary>
    public enum ControlTheme
    {
        Default
    }
}
