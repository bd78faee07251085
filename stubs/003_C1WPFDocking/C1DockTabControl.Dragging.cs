// Stand-in for the member of C1.WPF.Docking's C1DockTabControl that its drag handle sets and that
// no file holds: whether the tab control is being dragged.
namespace C1.WPF.Docking
{
    public partial class C1DockTabControl
    {
        /// <summary>
        /// True while the tab control is dragged to a new place.
        /// </summary>
        internal bool IsDragging { get; set; }
    }
}
