// Stand-in for C1.WPF.Core's KeyboardEx: reads modifier keys, the key and its character from a
// key event, as C1KeyboardHelper calls it (also as extensions of the key event).
using System.Windows.Input;

namespace C1.WPF.Core
{
    internal static partial class KeyboardEx
    {
        private static ModifierKeys Modifiers(KeyEventArgs e) => e?.KeyboardDevice?.Modifiers ?? Keyboard.Modifiers;

        public static bool IsCtrlPressed(this KeyEventArgs e) => (Modifiers(e) & ModifierKeys.Control) != 0;

        public static bool IsShiftPressed(this KeyEventArgs e) => (Modifiers(e) & ModifierKeys.Shift) != 0;

        public static bool IsAltPressed(KeyEventArgs e) => (Modifiers(e) & ModifierKeys.Alt) != 0;

        /// <summary>
        /// The Windows key.
        /// </summary>
        public static bool IsCommandPressed(KeyEventArgs e) => (Modifiers(e) & ModifierKeys.Windows) != 0;

        /// <summary>
        /// The key pressed, also when it comes with Alt (system key) or through the IME.
        /// </summary>
        public static Key GetKey(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.System:
                    return e.SystemKey;
                case Key.ImeProcessed:
                    return e.ImeProcessedKey;
                default:
                    return e.Key;
            }
        }

        /// <summary>
        /// The character of a letter, digit, space, numeric-pad or '-', '.', ',' key ('\0' for
        /// other keys and for Shift with a digit or punctuation key). Letters
        /// are upper case when Shift or Caps Lock (not both) is on.
        /// </summary>
        public static char GetChar(KeyEventArgs e)
        {
            var key = GetKey(e);
            if (key >= Key.A && key <= Key.Z)
            {
                bool upper = IsShiftPressed(e) ^ Keyboard.IsKeyToggled(Key.CapsLock);
                return (char)((upper ? 'A' : 'a') + (key - Key.A));
            }
            if (key >= Key.D0 && key <= Key.D9 && !IsShiftPressed(e))
                return (char)('0' + (key - Key.D0));
            if (key >= Key.NumPad0 && key <= Key.NumPad9)
                return (char)('0' + (key - Key.NumPad0));
            switch (key)
            {
                case Key.Space: return ' ';
                case Key.Add: return '+';
                case Key.Subtract: return '-';
                case Key.OemMinus: return IsShiftPressed(e) ? '\0' : '-';
                case Key.Multiply: return '*';
                case Key.Divide: return '/';
                case Key.Decimal: return '.';
                case Key.OemPeriod: return IsShiftPressed(e) ? '\0' : '.';
                case Key.OemComma: return IsShiftPressed(e) ? '\0' : ',';
                default: return '\0';
            }
        }
    }
}
