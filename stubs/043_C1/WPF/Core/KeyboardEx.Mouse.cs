// Stand-in for C1.WPF.Core's KeyboardEx members that read the modifier keys during a pointer or
// routed event (the list view's check-box click).
using System.Windows;
using System.Windows.Input;

namespace C1.WPF.Core
{
    internal static partial class KeyboardEx
    {
        public static bool IsMouseCtrlPressed(RoutedEventArgs e) => (Keyboard.Modifiers & ModifierKeys.Control) != 0;

        public static bool IsMouseShiftPressed(RoutedEventArgs e) => (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
    }
}
