// Stand-in for enums of C1.WPF.Input that no file of the part holds, with the values that its
// callers name: popup anchors (PopupUtil, C1Popup), the auto-size modes of AutoSizeContentPresenter
// (and the grid's filter menu) and the selection modes of C1ComboBox.
namespace C1.WPF.Input
{
    /// <summary>
    /// A corner (or the centre) of an element that a popup is placed against.
    /// </summary>
    public enum Anchor
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    /// <summary>
    /// How AutoSizeContentPresenter follows the size of its content: GrowOnly never shrinks,
    /// GrowHorizontally never narrows; the others take the content's size as it is.
    /// </summary>
    public enum AutoSizeMode
    {
        GrowAndShrink,
        GrowOnly,
        GrowHorizontally,
        WidthAndHeight
    }

    /// <summary>
    /// Whether a combo box selects one item or several.
    /// </summary>
    public enum ComboBoxSelectionMode
    {
        Single,
        Multiple
    }
}
