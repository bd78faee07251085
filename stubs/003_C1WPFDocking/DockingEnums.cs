// Stand-in for C1.WPF.Docking's enums, written from its controls: the dock modes of a tab control
// or group (Normal and Default are other names of Docked), the drop positions of the picker, the
// states of a window, what a floating window holds, how a disabled feature shows, and the two ends
// of a layout axis, and the mode buttons of a tab control.
namespace C1.WPF.Docking
{
    /// <summary>
    /// How a tab control or group is shown in its dock control.
    /// </summary>
    public enum DockMode
    {
        Docked = 0,
        Normal = Docked,
        Default = Docked,
        Sliding = 1,
        Floating = 2,
        Hidden = 3
    }

    /// <summary>
    /// Where a dragged item is dropped relative to a target: on one of its sides, or over it (as
    /// more tabs of it).
    /// </summary>
    public enum DropPosition
    {
        Left,
        Top,
        Right,
        Bottom,
        Over
    }

    /// <summary>
    /// The state of a window.
    /// </summary>
    public enum C1WindowState
    {
        Floating,
        Maximized,
        Minimized
    }

    /// <summary>
    /// How a button or menu item of a feature that is turned off is shown.
    /// </summary>
    public enum DisableFeatureBehavior
    {
        Disabled,
        Hidden
    }

    /// <summary>
    /// What a floating window holds: one tab control or a group.
    /// </summary>
    internal enum ContentType
    {
        Tab,
        Group
    }

    /// <summary>
    /// The low (left or top) and high (right or bottom) end of a layout axis; GetOpposite relies
    /// on the values 0 and 1. Left is another name of Lo.
    /// </summary>
    internal enum Heading
    {
        Lo = 0,
        Hi = 1,
        Left = Lo
    }

    /// <summary>
    /// The button of a tab control that a converter is asked about (dock, float, hide, slide).
    /// </summary>
    public enum ControlButtonType
    {
        Dock,
        Float,
        Hidden,
        Slide
    }
}
