// Stand-in for C1.WPF.Core's PopupEx: places an open popup again after its target or window has
// moved (WPF's popup does so when an offset changes).
using System.Windows.Controls.Primitives;

namespace C1.WPF.Core
{
    internal static partial class PopupEx
    {
        public static void UpdatePosition(this Popup popup)
        {
            if (popup == null || !popup.IsOpen)
                return;
            var offset = popup.HorizontalOffset;
            popup.HorizontalOffset = offset + 1;
            popup.HorizontalOffset = offset;
        }
    }
}
