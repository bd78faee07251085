using System.Windows;
using System.Windows.Input;

namespace C1.WPF.Core
{
    /// <summary>
    /// Lookup table for special keys.
    /// </summary>
    public static class C1KeyboardHelper
    {
        /// <summary>
        /// Gets the left key.
        /// </summary>
        public static Key Left { get { return Key.Left; } }

        /// <summary>
        /// Gets the right key.
        /// </summary>
        public static Key Right { get { return Key.Right; } }

        /// <summary>
        /// Gets the up key.
        /// </summary>
        public static Key Up { get { return Key.Up; } }

        /// <summary>
        /// Gets the down key.
        /// </summary>
        public static Key Down { get { return Key.Down; } }

        /// <summary>
        /// Gets the F2 key.
        /// </summary>
        public static Key F2 { get { return Key.F2; } }

        /// <summary>
        /// Gets the F5 key.
        /// </summary>
        public static Key F5 { get { return Key.F5; } }

        /// <summary>
        /// Gets the enter key.
        /// </summary>
        public static Key Enter { get { return Key.Enter; } }

        /// <summary>
        /// Gets the delete key.
        /// </summary>
        public static Key Delete { get { return Key.Delete; } }

        /// <summary>
        /// Gets the escape key.
        /// </summary>
        public static Key Escape { get { return Key.Escape; } }

        /// <summary>
        /// Gets the backspace key.
        /// </summary>
        public static Key Back { get { return Key.Back; } }

        /// <summary>
        /// Gets the "A" key.
        /// </summary>
        /// <remarks>
        /// This key should be used with "Ctrl", which typically
        /// marks the entire contents of an input box.
        /// </remarks>
        public static Key A { get { return Key.A; } }

        /// <summary>
        /// Gets the "C" key.
        /// </summary>
        /// <remarks>
        /// This key should be used with "Ctrl", which typically
        /// copies the contents of a text input box.
        /// </remarks>
        public static Key C { get { return Key.C; } }

        /// <summary>
        /// Gets the "V" key.
        /// </summary>
        /// <remarks>
        /// This key should be used with "Ctrl", which typically
        /// pastes the contents to a text input box.
        /// </remarks>
        public static Key V { get { return Key.V; } }

        /// <summary>
        /// Gets the "X" key.
        /// </summary>
        /// <remarks>
        /// This key should be used with "Ctrl", which typically
        /// cuts the contents to a text input box.
        /// </remarks>
        public static Key X { get { return Key.X; } }

        /// <summary>
        /// Gets the home key.
        /// </summary>
        public static Key Home { get { return Key.Home; } }

        /// <summary>
        /// Gets the end key.
        /// </summary>
        public static Key End { get { return Key.End; } }

        /// <summary>
        /// Gets the page up key.
        /// </summary>
        public static Key PageUp { get { return Key.PageUp; } }

        /// <summary>
        /// Gets the page down key.
        /// </summary>
        public static Key PageDown { get { return Key.PageDown; } }

        /// <summary>
        /// Gets the tab key.
        /// </summary>
        public static Key Tab { get { return Key.Tab; } }

        /// <summary>
        /// Gets the application menu key.
        /// </summary>
        public static Key Menu { get { return Key.Apps; } }

        /// <summary>
        /// Gets the plus key (numeric keypad only).
        /// </summary>
        public static Key Plus { get { return Key.Add; } }

        /// <summary>
        /// Gets the minus key (numeric keypad only).
        /// </summary>
        public static Key Minus { get { return Key.Subtract; } }

        /// <summary>
        /// Check if the Ctrl key is pressed or not.
        /// </summary>
        /// <param name="keyEvent">Parameter depends on this current keyEvent args the method collects that keyevent.</param>
        public static bool IsCtrlPressed(KeyEventArgs keyEvent)
        {
            // The modifier checks below only delegate to KeyboardEx, passing the event args
            // through unchanged; behaviour for a null argument is whatever KeyboardEx defines.
            return KeyboardEx.IsCtrlPressed(keyEvent);
        }

        /// <summary>
        /// Check if the Shift key is pressed or not.
        /// </summary>
        /// <param name="keyEvent">Parameter depends on this current keyEvent args the method collects that keyevent.</param>
        public static bool IsShiftPressed(KeyEventArgs keyEvent)
        {
            return KeyboardEx.IsShiftPressed(keyEvent);
        }

        /// <summary>
        /// Check if the Alt key is pressed or not.
        /// </summary>
        /// <param name="keyEvent">Parameter depends on this current keyEvent args the method collects that keyevent.</param>
        public static bool IsAltPressed(KeyEventArgs keyEvent)
        {
            return KeyboardEx.IsAltPressed(keyEvent);
        }

        /// <summary>
        /// Check if the Command key (or Windows key) is pressed or not.
        /// </summary>
        /// <param name="keyEvent">Parameter depends on this current keyEvent args the method collects that keyevent.</param>
        public static bool IsCommandPressed(KeyEventArgs keyEvent)
        {
            return KeyboardEx.IsCommandPressed(keyEvent);
        }

        /// <summary>
        /// Parses a <see cref="KeyEventArgs"/> and converts it into a <see cref="Key"/>.
        /// </summary>
        /// <param name="keyEvent">Parameter depends on this current keyEvent args the method collects that keyevent.</param>
        public static Key GetKey(KeyEventArgs keyEvent)
        {
            // Compare the result against the Key properties of this class rather than reading
            // keyEvent.Key directly, so every control goes through the same KeyboardEx mapping.
            return KeyboardEx.GetKey(keyEvent);
        }

        /// <summary>
        /// Gets the character of the <see cref="KeyEventArgs"/>.
        /// </summary>
        /// <param name="keyEvent">Parameter depends on this current keyEvent args the method collects that keyevent.</param>
        public static char GetChar(KeyEventArgs keyEvent)
        {
            // The character is produced by KeyboardEx from the same event args.
            return KeyboardEx.GetChar(keyEvent);
        }

    }
}
